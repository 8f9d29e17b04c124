/*
 * Defines a finish-location registration inspection. It holds the editable parameter objects,
 * grouped in the property grid under search, corner, diagnostics, tilt and region-extraction
 * settings. TransmitSetup_ copies these into a FinishRegistrationUpdate struct and hands its
 * address to TransmitSetup_Final for a sensor. SetupDependencies attaches two shared unit-aware
 * number formatters to the tilt and percent parameters. On the results side, the class produces a
 * retro tilt-angle string and a results window that shows two corner coordinates, followed by
 * error descriptions when the status is not FR_NoErrors.
 */
using System;
using System.Collections.Generic;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.Intellispec;
using Misc.Serialization;
using Misc.Sorting;
using Misc.Text;
using ParameterLibrary;
using Selmerix.Localization;
using RemoteClassLib;
using static RemoteClassLib.InspectionEditCommands;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using EdgeTechnique = RemoteClassLib.InspectionUpdateCommands.EdgeTechnique;


namespace InspectionManagerLib.Registrations
{
    /// <summary>
    /// Both ICopyable interfaces return a new instance built by the copy constructor, so every copy
    /// path goes through initCopy.
    /// </summary>
    public class FinishLocationRegistration : RegistrationBase, ICopyable<FinishLocationRegistration>, ICopyable
    {
        /// <summary>
        /// _VectorCount is read in two places: GetRegionVectorSampling and the transmitted struct.
        /// </summary>
        [LocalizedCategory(3198, 0, "@Search Settings")]
        public PAR_SearchVectorCount _VectorCount { get; set; }

        [LocalizedCategory(3198, 0, "@Search Settings")]
        public PAR_SearchDirection _SearchDirection { get; set; }

        /// <summary>
        /// Only delta, gradient min/max, kernel, polarity and subpixel from this group reach the
        /// sensor; enhance-vector and thickness are hidden in the initializing constructor and sent
        /// as fixed values.
        /// </summary>
        [LocalizedCategory(3198, 0, "@Search Settings")]
        [OptionalViewRoot("@Search Settings")]
        public PARGROUP_CommonEdgeNoDiags _EdgeSetup { get; set; }



        /// <summary>
        /// Every corner setting is copied one-to-one into a same-named field of the transmitted
        /// struct.
        /// </summary>
        [LocalizedCategory(3796, 0, "@Corner Settings")]
        [OptionalViewRoot("@Corner Settings")]
        public PAR_CornerSensitivity _CornerSensitivity { get; set; }


        [LocalizedCategory(3796, 0, "@Corner Settings")]
        [OptionalViewRoot("@Corner Settings")]
        public PAR_FR_CornerTopOffset _CornerTopOffset { get; set; }

        [LocalizedCategory(3796, 0, "@Corner Settings")]
        [OptionalViewRoot("@Corner Settings")]
        public PAR_FR_TopVectorCount _CornerTopVectorCount { get; set; }

        [LocalizedCategory(3796, 0, "@Corner Settings")]
        [OptionalViewRoot("@Corner Settings")]
        public PAR_FR_TopPercentEdgesUsed _CornerTopPercentToUse { get; set; }

        [OptionalViewRoot("@Corner Settings")]
        [LocalizedCategory(3796, 0, "@Corner Settings")]
        public PAR_FR_CornerSideOffsetSide _CornerSideOffsetSide { get; set; }

        [LocalizedCategory(3796, 0, "@Corner Settings")]
        [OptionalViewRoot("@Corner Settings")]
        public PAR_FR_CornerSideOffsetTop _CornerSideOffsetTop { get; set; }

        [OptionalViewRoot("@Corner Settings")]
        [LocalizedCategory(3796, 0, "@Corner Settings")]
        public PAR_FR_SideVectorCount _CornerSideVectorCount { get; set; }

        [LocalizedCategory(3796, 0, "@Corner Settings")]
        [OptionalViewRoot("@Corner Settings")]
        public PAR_FR_CornerSearchLength _CornerSearchLength { get; set; }

        [LocalizedCategory(3796, 0, "@Corner Settings")]
        [OptionalViewRoot("@Corner Settings")]
        public PAR_FR_SidePercentEdgesUsed _CornerSidePercentToUse { get; set; }



        /// <summary>
        /// Each diagnostic flag is copied into the struct's top-level Show fields; this _ShowEdges
        /// is separate from _EdgeData._ShowEdges, which is always sent as false.
        /// </summary>
        [LocalizedCategory(1501, 0, "@Diagnostics")]
        [OptionalViewRoot("@Diagnostics")]
        public PAR_ShowVectors _ShowVectors { get; set; }

        [OptionalViewRoot("@Diagnostics")]
        [LocalizedCategory(1501, 0, "@Diagnostics")]
        public PAR_ShowSearchDirection _ShowSearchDirection { get; set; }

        [OptionalViewRoot("@Diagnostics")]
        [LocalizedCategory(1501, 0, "@Diagnostics")]
        public PAR_ShowEdges _ShowEdges { get; set; }

        [OptionalViewRoot("@Diagnostics")]
        [LocalizedCategory(1501, 0, "@Diagnostics")]
        public PAR_ShowCorners _ShowCorners { get; set; }


        [LocalizedCategory(1501, 0, "@Diagnostics")]
        [OptionalViewRoot("@Diagnostics")]
        public PAR_ShowCornerSearch _ShowCornerSearch { get; set; }

        [OptionalViewRoot("@Diagnostics")]
        [LocalizedCategory(1501, 0, "@Diagnostics")]
        public PAR_ShowFraming _ShowFraming { get; set; }


        #region New tilt parameters

        /// <summary>
        /// In TransmitSetup_, the outer min/max of the tilt limits become the error range and the
        /// inner min/max become the warning range.
        /// </summary>
        public PAR_FR_TiltRange _TiltRange { get; set; }
        /// <summary>
        /// Shared by the tilt limits and their nominal value; SetupDependencies assigns its angle
        /// units, and GetRetroValueString appends its _Units to the displayed tilt.
        /// </summary>
        readonly Misc.Text.NumberFormatterWithUnits _AngleNumberFormatter = new Misc.Text.NumberFormatterWithUnits();
        /// <summary>
        /// One formatter instance serves both the top and the side percent-of-edges parameters, so
        /// they always show the same units.
        /// </summary>
        readonly Misc.Text.NumberFormatterWithUnits _PercentNumberFormatter = new Misc.Text.NumberFormatterWithUnits();

        #endregion
        #region Region extraction

        /// <summary>
        /// The attribute limits the choices to right and left; an initializing construction starts
        /// at right.
        /// </summary>
        [RegionExtractionSelectableFrom(RegionExtraction.right, RegionExtraction.left)]
        [LocalizedCategory(3795, 0, "@Finish Settings")]
        public PAR_RegionExtractMethod _RegionExtractMethod { get; set; }
        #endregion



        /// <summary>
        /// Backs the AddNameValueLine and AddLine helpers that fill the results window.
        /// </summary>
        InspectionResultsDisplay.Formatter m_resultsFormatter = new InspectionResultsDisplay.Formatter();



        #region ICopyable multi-level impl

        /// <summary>
        /// Passes initialize=false and no camera size, so the region-extraction default is not
        /// applied here.
        /// </summary>
        public FinishLocationRegistration()
            : this(false, null)
        {
        }
        /// <summary>
        /// The base copies the shared state first, then initCopy copies this class's members from
        /// src.
        /// </summary>
        public FinishLocationRegistration(FinishLocationRegistration src)
            : base(src)
        {
            initCopy(src);
        }
        /// <summary>
        /// The two visibility calls run after initInstance and apply whether or not initialize is
        /// true; only the right-side region-extraction default depends on initialize.
        /// </summary>
        public FinishLocationRegistration(bool initialize,System.Drawing.Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
            initInstance(initialize);
            _EdgeSetup._EnhanceVector.SetVisible(false);
            _EdgeSetup._EdgeThickness.SetVisible(false);
            if (initialize)
            {
                _RegionExtractMethod._RegionExtractMethod = RegionExtraction.right;
            }
        }

        /// <summary>
        /// Runs once per type before first use and registers this type's metadata through
        /// initStatic.
        /// </summary>
        static FinishLocationRegistration()
        {
            initStatic(typeof(FinishLocationRegistration));
        }
        #endregion

        public override InspectionClassType _InspectionClassType
        {
            get
            {
                return InspectionClassType.FinishLocation;
            }
        }

        /// <summary>
        /// A new condition list is built on each read; this node may be placed as a child of
        /// ImageProcessing or BarrelFlashLocation nodes.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                var conditions = new List<TreeDesignHandling.TreeDesignConditionInfo>();
                TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(conditions, InspectionClassType.ImageProcessing);
                TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(conditions, InspectionClassType.BarrelFlashLocation);
                return new TreeDesignInfo(conditions);
            }
        }

        /// <summary>
        /// Each factory overload maps to the matching constructor so the base can create or copy
        /// instances without knowing the concrete type.
        /// </summary>
        protected override InspectionBase NewInstance()
        {
            return new FinishLocationRegistration();
        }
        protected override InspectionBase NewInstance(bool init, System.Drawing.Size? sensorDimensions_pix_)
        {
            return new FinishLocationRegistration(init, sensorDimensions_pix_);
        }
        protected override InspectionBase NewInstance(InspectionBase src)
        {
            return new FinishLocationRegistration((FinishLocationRegistration)src);
        }
        /// <summary>
        /// Returning true enables the retro display, which GetRetroValueName and
        /// GetRetroValueString below supply.
        /// </summary>
        protected override bool _HasRetroSpecParameters { get { return true; } }

        protected override void declareCallbacks() { }
        protected override void registerCallbacks() { }
        /// <summary>
        /// The base setup runs first. The formatters are attached by reference and receive their
        /// units afterwards, so the parameters still see the final units.
        /// </summary>
        public override void SetupDependencies()
        {
            base.SetupDependencies();
            _TiltRange._FinishTiltLimits._NumberFormatter = _AngleNumberFormatter;
            _TiltRange._FinishTiltLimits._Nominal._NumberFormatter = _AngleNumberFormatter;
            _CornerSidePercentToUse._PercentEdgesUsed._NumberFormatter = _PercentNumberFormatter;
            _CornerTopPercentToUse._PercentEdgesUsed._NumberFormatter = _PercentNumberFormatter;
            _AngleNumberFormatter._UnitsMsg = UnitsHelper.GetUnitsMsg(Units.Angle);
            _PercentNumberFormatter._UnitsMsg = UnitsHelper.GetUnitsMsg(Units.Percent);
        }



        protected override void verifyInitialization()
        {
            base.verifyInitialization();
        }

        /// <summary>
        /// Verification here amounts only to the base initialization check.
        /// </summary>
        protected override void ensureVerify()
        {
            verifyInitialization();
        }




        /// <summary>
        /// After a restore, setupCallbacks is re-run; this class's own declare and register hooks
        /// are empty, so only base behaviour applies.
        /// </summary>
        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);
            switch (state)
            {
                case SerializationHandler.State.Restored:
                    setupCallbacks();
                    break;
            }
        }


        public override RegionExtraction GetRegionExtraction()
        {
            return _RegionExtractMethod._RegionExtractMethod;
        }
        /// <summary>
        /// Starts from the base sampling and replaces only VectorCount with the user's vector
        /// count.
        /// </summary>
        public override VectorSampling GetRegionVectorSampling()
        {
            var defGeo = base.GetRegionVectorSampling();
            defGeo.VectorCount = _VectorCount._Value;
            return defGeo;
        }


        /// <summary>
        /// Angle matches HasAngleMeasure returning true and the angle units in GetYAxisTitle.
        /// </summary>
        public override DistanceMeasureType GetMeasureType()
        {
            return DistanceMeasureType.Angle;
        }

        public override bool HasAngleMeasure()
        {
            return true;
        }

        /// <summary>
        /// Builds the update struct on the stack and passes its address, which is only valid for
        /// the duration of the TransmitSetup_Final call; the method returns true unconditionally.
        /// </summary>
        protected override unsafe bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
        {
            var rvalue = true;		// assume success
            // default(...) zeroes every field, so any field not set below is sent as zero/false.
            FinishRegistrationUpdate params_ = default(FinishRegistrationUpdate);
            params_.BaseData.InspectionID = (int)this._UniqueID;
            params_.BaseData.Modifier = Modifier;
            params_.BaseData.InspectionType = InspectionTypeDef.FinishLocation;
            params_.Data.BaseParams = GetBaseParams();
            params_.Data._VectorCount = _VectorCount._Value;
            params_.Data._CornerSensitivity = _CornerSensitivity._Value;
            params_.Data._SearchDirection = _SearchDirection.GetValue();
            params_.Data.RegionExtractMethod = _RegionExtractMethod._RegionExtractMethod;
            params_.Data._EdgeData._EdgeDelta = _EdgeSetup._EdgeDelta._Value;
            params_.Data._EdgeData._EdgeGradient.Minimum = _EdgeSetup._EdgeGradient._Min;
            params_.Data._EdgeData._EdgeGradient.Maximum = _EdgeSetup._EdgeGradient._Max;
            params_.Data._EdgeData._EdgeKernel = _EdgeSetup._EdgeKernel._Value;
            params_.Data._EdgeData._EdgePolarity = _EdgeSetup._EdgePolarity._EdgePolarity;
            // These edge fields are fixed and not taken from the UI: no enhancement, technique
            // None, thickness 1, and no fill, stabilizer or absolute gradient.
            params_.Data._EdgeData._EnhanceVector = false;
            params_.Data._EdgeData._UseEdgeSubpixel = _EdgeSetup._UseEdgeSubpixel._Edge_UseSubpixel;
            params_.Data._EdgeData._ShowEdges = false;
            params_.Data._EdgeData._EdgeDetectionTechnique = EdgeTechnique.None;
            params_.Data._EdgeData._EdgeThickness = 1;
            params_.Data._EdgeData._EdgeFillAverage = false;
            params_.Data._EdgeData._EdgeStabilizerEnabled = false;
            params_.Data._EdgeData._EdgeAbsGradientEnabled = false;
            params_.Data._ShowVectors = _ShowVectors._ShowVectors;
            params_.Data._ShowSearchDirection = _ShowSearchDirection._ShowSearchDirection;
            params_.Data._ShowEdges = _ShowEdges._ShowEdges;
            params_.Data._ShowCorners = _ShowCorners._ShowCorners;
            params_.Data._ShowCornerSearch = _ShowCornerSearch._ShowCornerSearch;
            params_.Data._ShowFraming = _ShowFraming._ShowFraming;
            params_.Data._CornerTopOffset = _CornerTopOffset._Value;
            params_.Data._CornerTopVectorCount = _CornerTopVectorCount._Value;
            params_.Data._CornerTopPercentToUse = _CornerTopPercentToUse._Value;
            params_.Data._CornerSideOffsetSide = _CornerSideOffsetSide._Value;
            params_.Data._CornerSideOffsetTop = _CornerSideOffsetTop._Value;
            params_.Data._CornerSideVectorCount = _CornerSideVectorCount._Value;
            params_.Data._CornerSearchLength = _CornerSearchLength._Value;
            params_.Data._CornerSidePercentToUse = _CornerSidePercentToUse._Value;
            // The limits are cast to double for the struct; the outer pair is sent as error limits
            // and the inner pair as warning limits.
            params_.Data._TiltErrorMin = (double)_TiltRange._FinishTiltLimits._OuterMin;
            params_.Data._TiltErrorMax = (double)_TiltRange._FinishTiltLimits._OuterMax;
            params_.Data._TiltWarningMin = (double)_TiltRange._FinishTiltLimits._InnerMin;
            params_.Data._TiltWarningMax = (double)_TiltRange._FinishTiltLimits._InnerMax;
            // The runtime type is passed alongside the raw pointer so the receiver knows the
            // struct layout it points at.
            this.TransmitSetup_Final(sensorID, Modifier, new IntPtr(&params_), params_.GetType());	// sending a reference to a structure!
            return (rvalue);
        }
        /// <summary>
        /// The result is the localized finish-tilt title, a space, then the angle units in
        /// brackets.
        /// </summary>
        public override string GetYAxisTitle()
        {
            var rtnv = TextHelper.Format(Str.Finish_Tilt.FinishLocation);
            rtnv += TextHelper.Space + TextHelper.SurroundWith_Brackets(UnitsHelper.GetUnitsString(Units.Angle));
            return (rtnv);
        }

        /// <summary>
        /// Returns an empty string, so no extra retro display text is added for this inspection.
        /// </summary>
        protected override string GetRetroDisplayString(IInspectionResultsBase result)
        {
            return "";
        }

        protected override string GetRetroValueName()
        {
            return TextHelper.Format(Str.Tilt_Angle.Dflt);
        }

        /// <summary>
        /// A tilt of exactly 999.9 is treated as not inspected and shown as the localized text plus
        /// a newline; otherwise "#0.##" gives at most two decimals, e.g. 1.234 becomes 1.23
        /// followed by the angle units.
        /// </summary>
        protected override string GetRetroValueString(IInspectionResultsBase thisResult)
        {
            var stringToDisplay = "";	// assume nothing to print
            var yourRemoteHead = (FinishResults)thisResult;
            if (yourRemoteHead.TiltAngle != 999.9)
            {
                stringToDisplay = Number.Format(yourRemoteHead.TiltAngle, "{0:#0.##}") + _AngleNumberFormatter._Units;
            }
            else
            {
                var notInspectedStr = TextHelper.Format(Str.Not_Inspected.Angle);
                stringToDisplay = notInspectedStr + "\n";
            }
            return (stringToDisplay);
        }

        /// <summary>
        /// Ignores the pointer position and always asks for the cursor of index -1.
        /// </summary>
        public override System.Windows.Forms.Cursor SuggestCursorInResultsWindowAt(System.Windows.Forms.RichTextBox ResultWindow, int XPos, int YPos)
        {
            return (SuggestCursorInResultsWindowFor(-1));
        }
        /// <summary>
        /// Any click opens the enlarged results window, and the method reports -1.
        /// </summary>
        public override int Event_ResultMouseClick(System.Windows.Forms.RichTextBox ResultWindow, int XPos, int YPos)
        {
            _ResultsDisplay.ShowEnlargedResultsWindow(ResultWindow);
            return (-1);
        }


        #region Possible new results display techniques
        /// <summary>
        /// Thin wrappers that route output through m_resultsFormatter, which writes into both the
        /// RichTextBox and the given table message.
        /// </summary>
        void AddNameValueLine(string sName, string sNumericValue, string sUnits, System.Windows.Forms.RichTextBox rtb,
            TableMsg msg, System.Drawing.Color color)
        {
            m_resultsFormatter.AddNameValueLine(sName, sNumericValue, sUnits, rtb, msg, color);
        }
        void AddLine(string sLine, System.Windows.Forms.RichTextBox rtb, TableMsg msg, System.Drawing.Color color)
        {
            m_resultsFormatter.AddLine(sLine, rtb, msg, color);
        }
        #endregion


        /// <summary>
        /// Writes the two corners' X,Y pairs, in red when the status is not FR_NoErrors, into a
        /// "values" table; on error it then adds an "errors" table of descriptions looked up from
        /// the status code.
        /// </summary>
        protected override void ShowSpecificResults(InspectionResultsPackage results,
                            System.Windows.Forms.RichTextBox ResultWindow)
        {
            var msg = _ResultsDisplay.ResultsTable;
            SetResultsColor_Normal(ResultWindow);		// in case color changed during last message
            // The leading newline moves the text off the top line so the Y-axis top tick mark has
            // room.
            ResultWindow.AppendText("\n");	// come down from top line of canvas to allow for Y-axis top tick mark

            var thisResult = (FinishResults)results.ThisResult;		// shortcut
            var values = new TableMsg("values");
            var color = (thisResult.InspectionStatus == FinishResultCodes.FR_NoErrors) ?
                ResultWindow.ForeColor : System.Drawing.Color.Red;
            AddNameValueLine(Msg.F(Str.Corner_1.FinishRegistration).ToTranslatedString(),
                (Literal)TextHelper.CreateList("#0.##",
                    thisResult.Corner1X, thisResult.Corner1Y), "", ResultWindow, values, color);
            AddNameValueLine(Msg.F(Str.Corner_2.FinishRegistration).ToTranslatedString(),
                (Literal)TextHelper.CreateList("#0.##",
                    thisResult.Corner2X, thisResult.Corner2Y), "", ResultWindow, values, color);

            // Each table is completed and added after a half-row spacer, so the values table
            // always precedes any errors table.
            msg.AddRowSpacer(.5f);
            values.Complete();
            msg.Add(values);

            SetResultsColor_Normal(ResultWindow);		// in case color changed during last message
            // On success the method stops here and no error table is added.
            if (thisResult.InspectionStatus == FinishResultCodes.FR_NoErrors)
                return;

            var errors = new TableMsg("errors");
            var descriptions = InspectionResultCodeInterpreter.GetResultDescriptions(InspectionTypeDef.FinishLocation, (Int32)thisResult.InspectionStatus);
            // The descriptions are indented by 4, with 30 as the float width argument.
            ShowResultsDetails(descriptions, ResultWindow, errors, new Indent(4), 30f);

            msg.AddRowSpacer(.5f);
            errors.Complete();
            msg.Add(errors);
        }




        /// <summary>
        /// Explicit implementation: this copy is only reachable through the interface.
        /// </summary>
        FinishLocationRegistration ICopyable<FinishLocationRegistration>.getCopy()
        {
            return new FinishLocationRegistration(this);
        }


        /// <summary>
        /// Delegates to the generic copy, so both paths produce the same object.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<FinishLocationRegistration>)this).getCopy();
        }


        /// <summary>
        /// These keys must match the OptionalViewRoot strings on the properties; they map to
        /// localized headings before the base adds its own roots.
        /// </summary>
        protected override void AssignViewRoots(Dictionary<string, MsgF> viewRoots)
        {
            viewRoots.Add("@Search Settings", Msg.F(Str.Search.Image));
            viewRoots.Add("@Corner Settings", Msg.F(Str.Corner.FinishRegistration));
            viewRoots.Add("@Diagnostics", Msg.F(Str.Diagnostics.Dflt));
            base.AssignViewRoots(viewRoots);
        }

        /// <summary>
        /// Works on a new list, so the caller's keys stay unchanged, and puts these three roots in
        /// the order search, corner, diagnostics.
        /// </summary>
        protected override List<string> SortViewRoots(List<string> keys)
        {
            var list = new List<string>(keys);
            Sorting.ReorderSubset(list, "@Search Settings", "@Corner Settings", "@Diagnostics");
            return list;
        }

    }
}
