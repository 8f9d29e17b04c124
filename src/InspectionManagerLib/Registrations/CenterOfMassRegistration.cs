/*
 * Configures a center-of-mass shape registration inspection. It keeps its settings as parameter
 * objects, packs them into a fixed-layout setup struct and hands that struct by pointer to
 * TransmitSetup_Final. It writes each result into a RichTextBox as colored lines. Two sets of
 * fields are shared between methods. The m_retro_* line indices are written by ShowSpecificResults
 * and read by Event_ResultMouseClick. m_selectedParam is set through the
 * IMultiRetroSpecParameterInspection members and read when building the plot title and the
 * RetroSpec ID. The mass check box shows or hides the mass tolerance and its learn button. That
 * button reruns the inspections, takes the measured area as the nominal and retransmits the setup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Misc.Text;
using Misc.Serialization;
using Misc.Copying;
using Misc.Intellispec;
using Misc.Diagnostics;
using Misc.GUI.InspectionDisplayStyles;
using ParameterLib;
using ParameterLib.RetroSpec;
using ParameterLibrary;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using TreeDesignHandling;
using Misc.Editing;
using Selmerix.Localization;
using Logging;
using System.Runtime.InteropServices;
using Misc.Colors;
using InspectionManagerLib.Interfaces;
using LimitsLib.Constraints2;
using static RemoteClassLib.InspectionEditCommands;

namespace InspectionManagerLib.Registrations
{
    /// <summary>
    /// Registration inspection that locates a shape's center of mass and can also check its area
    /// against a tolerance. It offers two RetroSpec parameters, the qualifying edge percent and the
    /// area tolerance, and tracks which one is selected.
    /// </summary>
    public class CenterOfMassRegistration : RegistrationBase, ICopyable<CenterOfMassRegistration>, IMultiRetroSpecParameterInspection
    {
        /// <summary>
        /// Line indices recorded by ShowSpecificResults and compared against the one-based clicked
        /// line in Event_ResultMouseClick. Zero never matches, because a clicked line is always at
        /// least one.
        /// </summary>
        private int m_retro_QualifyingEdgePercent;
        private int m_retro_AreaTolerance;

        /// <summary>
        /// Center technique, copied unchanged into the setup message as _COMTechnique.
        /// </summary>
        [Category("@Inspection Setup")]
        public PAR_COM_CenterTechnique       _COMTechnique          { get; set; }        
        
        /// <summary>
        /// Number of search vectors, used both in the setup message and in GetRegionVectorSampling.
        /// </summary>
        [Category("@Inspection Setup")]
        public PAR_SearchVectorCount _SearchVectorCount { get; set; }

        public PAR_SearchDirection _SearchDirection { get; set; }

        [Category("@Inspection Setup")]
        [RegionExtractionSelectableFrom(RegionExtraction.StraightMaxSpectrum)]
        public PAR_RegionExtractMethod _RegionExtractMethod { get; set; }

        /// <summary>
        /// Shared edge-detection settings. Their delta, gradient limits, kernel, polarity, subpixel
        /// and show-edges values are copied into the setup's EdgeData.
        /// </summary>
        public PARGROUP_CommonEdge _CommonEdge { get; set; }

        /// <summary>
        /// Its reject value and warning value become _QualifyingEdgePercent and
        /// _QualifyingEdgeWarning in the setup.
        /// </summary>
        public PAR_QualifyingEdgePercent _QualifyingEdgePercent { get; set; }

        /// <summary>
        /// When this flag is off, Event_MassCheck hides the tolerance and learn button, and
        /// ShowSpecificResults omits the area line.
        /// </summary>
        public PAR_CenterOfMass_MassCheck _MassCheck { get; set; }

        /// <summary>
        /// Supplies the nominal, the outer (reject) limits and the inner (warning) limits of the
        /// mass check. Its _MassRange is also the RetroSpec provider for AreaTolerance.
        /// </summary>
        public PAR_CenterOfMass_Area _MassTolerance { get; set; }

        public PAR_CenterOfMass_LearnAreaButton _LearnMass { get; set; }

        /**
         * Default CTor.  This is used primarily by the deserialization mechanism.
         */
        public CenterOfMassRegistration()
            : this(false, null)
        {
        }

        /// <summary>
        /// These values serve three purposes: the RetroSpec provider IDs set in AssignRetroSpecIDs,
        /// the value returned by RetroSpecIDForSelected, and the result of Event_ResultMouseClick.
        /// Starting at 1 keeps them distinct from that method's -1, which means no parameter line
        /// was clicked.
        /// </summary>
        enum RetroParam
        {
            QualifyingEdgePercent = 1,
            AreaTolerance = 2
        }

        /// <summary>
        /// Starts on the qualifying edge percent until Select picks a different provider.
        /// </summary>
        private RetroParam m_selectedParam = RetroParam.QualifyingEdgePercent;

        /**
        * Copy constructor...
        */
        public CenterOfMassRegistration(CenterOfMassRegistration src)
            :base(src)
        {
            // Runs after the base copy constructor, so base state is already copied when this
            // class's part is copied from src.
            initCopy(src);
        }

        /**
         * Construct with specified initialization
         */
        public CenterOfMassRegistration(bool initialize, Size? cameraDimensions_pix_ )
            :base(cameraDimensions_pix_)
        {
            // Must come before the following lines, which dereference the parameter properties.
            initInstance(initialize);

            if ( initialize )
            {
                // Only a freshly initialized inspection defaults to StraightMaxSpectrum; a
                // deserialized one keeps its stored method.
                _RegionExtractMethod._RegionExtractMethod = RegionExtraction.StraightMaxSpectrum;
            }

            // Both controls are hidden in every construction path, because TransmitSetup_ always
            // sends _ShowVectors and _EnhanceVector as false and ignores them.
            _CommonEdge._ShowVectors.SetVisible(false);
            _CommonEdge._EnhanceVector.SetVisible(false);
        }

        static CenterOfMassRegistration()
        {
            initStatic(typeof(CenterOfMassRegistration));
        }

        public override InspectionClassType _InspectionClassType
        {
            get
            {
                return InspectionClassType.ShapeRegistration;
            }
        }

        /// <summary>
        /// Builds a new list on each read, allowing this inspection to be placed as a child of a
        /// Camera, an IntellifoldingFeature or an IntellifoldingReference.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                var canMakeChildOf = new List<TreeDesignConditionInfo>();
                TreeDesignConditionInfo.Add_CanMakeChildOf(canMakeChildOf, InspectionClassType.Camera);
                TreeDesignConditionInfo.Add_CanMakeChildOf(canMakeChildOf, InspectionClassType.IntellifoldingFeature);
                TreeDesignConditionInfo.Add_CanMakeChildOf(canMakeChildOf, InspectionClassType.IntellifoldingReference);

                return new TreeDesignInfo(canMakeChildOf);
            }
        }

        /// <summary>
        /// These factory overrides let the base class create and copy instances of the concrete
        /// type.
        /// </summary>
        protected override InspectionBase NewInstance()
        {
            return new CenterOfMassRegistration();
        }

        protected override InspectionBase NewInstance(Boolean init, Size? sensorDimensions_pix_)
        {
            return new CenterOfMassRegistration(init, sensorDimensions_pix_);
        }

        protected override InspectionBase NewInstance(InspectionBase src)
        {
            // The cast throws InvalidCastException if src is a different inspection type.
            return new CenterOfMassRegistration((CenterOfMassRegistration)src);
        }

        /**
         * Gets a Boolean indicating whether this inspection has RetroSpecparameters.  This controls part of the
         * drawing to support parameter-modifying cycle/cavity-specific inspections.
         */
        protected override Boolean _HasRetroSpecParameters
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Declares the named callbacks. registerCallbacks must use the same names and parameter
        /// objects, or the handlers would attach to nothing.
        /// </summary>
        protected override void declareCallbacks()
        {
            Callbacks.declare("LearnMassClicked", _LearnMass._Button);
            Callbacks.declare("MassCheck", _MassCheck);

        }

        protected override void registerCallbacks()
        {
            Callbacks.reRegister("LearnMassClicked", _LearnMass._Button, Event_LearnMassClicked);
            Callbacks.reRegister("MassCheck", _MassCheck, Event_MassCheck);
        }

        /// <summary>
        /// Learns the nominal mass from a fresh run. It reruns the inspections, finds this
        /// inspection's result by _UniqueID and, only on Success or UsingWarningLimits, copies the
        /// measured polygon area into the mass range's nominal.
        /// </summary>
        private void Event_LearnMassClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
        {
            InspectionResultsSet results_ = RootEditor.requestReRunInspections();
            var result = (CenterOfMassResults)results_.find(_UniqueID);

            bool clamped = false;
            if (result.InspectionStatus == InspectionUpdateCommands.CenterOfMassResultCodes.Success ||
                result.InspectionStatus == InspectionUpdateCommands.CenterOfMassResultCodes.UsingWarningLimits)
            {
                // The check has to happen before SetNominal. Asked afterwards, it would test the
                // already stored value and could no longer report whether the learned area had
                // been adjusted.
                clamped = !_MassTolerance._MassRange.CanSetNominal((Decimal)result.PolygonArea);
                _MassTolerance._MassRange.SetNominal((Decimal)result.PolygonArea);

                if (clamped)
                {
                    MsgL msg = Msg.L("@Learned nominal mass {0} was out of range and got clamped to {1}", result.PolygonArea, _MassTolerance._MassRange._Nominal);
                    Log.writeIntErr(msg);
                }
            }

            // The setup is retransmitted and the inspections rerun even when the status disallowed
            // learning. The results then reflect the current setup, and the modified state and
            // appearance are refreshed to match.
            TransmitSetup_Edit();
            RootEditor.requestReRunInspections();
            RootEditor.refreshAnyHasChangedState();
            RootEditor.refreshModifiedAppearance();
            
        }


        /// <summary>
        /// Keeps the tolerance and learn button visible exactly while the mass check is on.
        /// </summary>
        private void Event_MassCheck(object sender, EventArgs e)
        {

            if (_MassCheck._MassCheck)
            {
                _MassTolerance.SetVisible(true);
                _LearnMass.SetVisible(true);
            }
            else
            {
                _MassTolerance.SetVisible(false);
                _LearnMass.SetVisible(false);
            }
        }

        protected override void verifyInitialization()
        {
            base.verifyInitialization();

            // Verify that all parameters are allocated...
            IntializationCheck.checkFieldsInitialized(this, typeof(ParameterLib.Parameter));
        }

        /**
        * Method should throw an exception if the current state does not pass the
        * self-verification checking...
        */
        protected override void ensureVerify()
        {
            verifyInitialization();
        }

        /// <summary>
        /// After deserialization completes, all parameters exist, so callbacks are set up here. The
        /// mass tolerance then logs any limit adjustments under the given name.
        /// </summary>
        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);

            if (state == SerializationHandler.State.DeserializationComplete)
            {
                setupCallbacks();
                _MassTolerance.LogAdjustedLimits("_MassTolerance", this);
            }
        }

        public override RegionExtraction GetRegionExtraction()
        {
            return _RegionExtractMethod._RegionExtractMethod;
        }

        /// <summary>
        /// Keeps the base sampling and replaces only its vector count with the configured number.
        /// </summary>
        public override VectorSampling GetRegionVectorSampling()
        {
            VectorSampling sampling = base.GetRegionVectorSampling();
            sampling.VectorCount = _SearchVectorCount._Value;
            return sampling;
        }

        /**
        * Gets the measurement type...
        */
        public override DistanceMeasureType GetMeasureType()
        {
            return DistanceMeasureType.SubPixel;
        }

        /**
         * Transmits the setup for this inspection.
         */
        protected override unsafe Boolean TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
        {
            Boolean success = true;

            // The setup struct lives on this method's stack. The pointer taken from it further
            // down is valid only until this method returns.
            var nSetup = new CenterOfMassRegistrationUpdate();
            nSetup.BaseData.InspectionID = (Int32)_UniqueID;
            nSetup.BaseData.Modifier = Modifier;
            nSetup.BaseData.InspectionType = InspectionTypeDef.ITD_CenterOfMassRegistration;

            nSetup.Data.BaseParams = GetBaseParams();

            nSetup.Data._COMTechnique = _COMTechnique._CenterOfMassTechnique;

            // Several circular-registration fields below are fixed values that no parameter sets;
            // only direction, vector count, the common edge values and the extraction method come
            // from parameters.
            nSetup.Data.CircularRegistrationData._SearchDirection = _SearchDirection.GetValue();
            nSetup.Data.CircularRegistrationData._SearchVectorCount = _SearchVectorCount._Value;
            nSetup.Data.CircularRegistrationData._ShowVectors = false;
            nSetup.Data.CircularRegistrationData._TargetRadius = -1;
            nSetup.Data.CircularRegistrationData._AdaptingRange = -1;
            nSetup.Data.CircularRegistrationData._AdaptingTargetSize = false; // This shouldn't exist.
            nSetup.Data.CircularRegistrationData._LearnTargetSize = false; // This shouldn't exist, yet.
            nSetup.Data.CircularRegistrationData.EdgeData._EdgeDelta = _CommonEdge._EdgeDelta._Value;
            // Casting to int drops any fractional part of the gradient limits.
            nSetup.Data.CircularRegistrationData.EdgeData._EdgeGradient.Minimum = (int)_CommonEdge._EdgeGradient._EdgeGradient._PMin;
            nSetup.Data.CircularRegistrationData.EdgeData._EdgeGradient.Maximum = (int)_CommonEdge._EdgeGradient._EdgeGradient._PMax;
            nSetup.Data.CircularRegistrationData.EdgeData._EdgeKernel = _CommonEdge._EdgeKernel._Value;
            nSetup.Data.CircularRegistrationData.EdgeData._EdgePolarity = _CommonEdge._EdgePolarity._EdgePolarity;
            nSetup.Data.CircularRegistrationData.EdgeData._EnhanceVector = false;
            nSetup.Data.CircularRegistrationData.EdgeData._UseEdgeSubpixel = _CommonEdge._UseEdgeSubpixel._Edge_UseSubpixel;
            nSetup.Data.CircularRegistrationData.EdgeData._ShowEdges = _CommonEdge._ShowEdges._ShowEdges;
            // Edge technique, thickness and the fill, stabilizer and absolute-gradient switches
            // are constants here, not user settings.
            nSetup.Data.CircularRegistrationData.EdgeData._EdgeDetectionTechnique = EdgeTechnique.Gradient;
            nSetup.Data.CircularRegistrationData.EdgeData._EdgeThickness = 1;
            nSetup.Data.CircularRegistrationData.EdgeData._EdgeFillAverage = false;
            nSetup.Data.CircularRegistrationData.EdgeData._EdgeStabilizerEnabled = false;
            nSetup.Data.CircularRegistrationData.EdgeData._EdgeAbsGradientEnabled = false;

            nSetup.Data.CircularRegistrationData.RegionExtractMethod = _RegionExtractMethod._RegionExtractMethod;

            nSetup.Data._QualifyingEdgePercent = _QualifyingEdgePercent._Reject;
            nSetup.Data._QualifyingEdgeWarning = _QualifyingEdgePercent._Warning;

            nSetup.Data._CheckMass = _MassCheck._MassCheck;
            // Converting from Decimal to Int32 truncates toward zero, so a learned nominal of
            // 1234.7 is sent as 1234.
            nSetup.Data._NominalMass = (Int32)(Decimal)_MassTolerance._MassRange._Nominal;

            // The outer limits are the reject range; the inner limits below are the warning range.
            Int32 Minimum = (Int32)_MassTolerance._MassRange._OuterMin;
            Int32 Maximum = (Int32)_MassTolerance._MassRange._OuterMax;

            nSetup.Data._MassRange.Minimum = Minimum;
            nSetup.Data._MassRange.Maximum = Maximum;


            Int32 WarningMin = (Int32)_MassTolerance._MassRange._InnerMin;
            Int32 WarningMax = (Int32)_MassTolerance._MassRange._InnerMax;

            nSetup.Data._MassWarningRange.Minimum = WarningMin;
            nSetup.Data._MassWarningRange.Maximum = WarningMax;

            // Display styles are pushed only when the setup is also being saved. The method
            // returns true in every case.
            TransmitSetup_Final(sensorID, Modifier, new IntPtr(&nSetup), nSetup.GetType());
            if ( Modifier == InspectionMessageModifiers.POLICY_UPDATE_AND_SAVE )
                UpdatePaintStyles();

            return success;
        }

        /// <summary>
        /// Builds the plot's y-axis title for the selected RetroSpec parameter. Any value other
        /// than QualifyingEdgePercent falls through to the area branch, labelled as area deviation
        /// in square pixels.
        /// </summary>
        public override String GetYAxisTitle()
        {
            String retroName = Str.Undefined.Unit.ToUpper();

            switch (this.m_selectedParam)
            {
                case RetroParam.QualifyingEdgePercent:
                    retroName = Str.Qualified_Edges.Dflt.Format();
                    retroName = retroName + " [" + UnitsHelper.GetUnitsString(Misc.Intellispec.Units.Percent, UnitsDisplay.Plot) + "]";
                    break;

                case RetroParam.AreaTolerance:
                default:

                    retroName = Str.Area_Deviation.Shape.Format();
                    retroName = retroName + " [" + UnitsHelper.GetUnitsString(Misc.Intellispec.Units.SquarePixel, UnitsDisplay.Length) + "]";
                    break;
            }

            return retroName;
        }

        /**
         * Event handler that determines if one of the results display lines
         * has been clicked...
         */
        public override int Event_ResultMouseClick(RichTextBox ResultWindow, int XPos, int YPos)
        {
            Int32 charIndex = ResultWindow.GetCharIndexFromPosition(new Point(XPos, YPos));
            Int32 lineNumber = ResultWindow.GetLineFromCharIndex(charIndex);
            lineNumber += 1;
            Int32 paramLine = -1;

            if (lineNumber > 0)
            {
                if (lineNumber == m_retro_AreaTolerance)
                {
                    paramLine = (Int32)RetroParam.AreaTolerance;
                }
                else if (lineNumber == m_retro_QualifyingEdgePercent)
                {
                    paramLine = (Int32)RetroParam.QualifyingEdgePercent;
                }
            }

            return paramLine;
        }

        /// <summary>
        /// Writes the results block in a fixed order. The qualified-edges label and value come
        /// first, then the area label and value when the mass check is on, then the center and area
        /// line, and finally failure details for any status other than Success.
        /// </summary>
        protected override void ShowSpecificResults(IInspectionResultsBase thisResult, RichTextBox ResultWindow)
        {
            CenterOfMassResults baseResult = (CenterOfMassResults)thisResult;

            Int32 Indent1 = 4;
            Indent indentLevel = new Indent(Indent1);

            // Cleared before writing so a line index from an earlier result cannot match a click,
            // for example when the mass check is now off.
            m_retro_QualifyingEdgePercent = 0;
            m_retro_AreaTolerance = 0;

            SetResultsColor_Normal(ResultWindow);
            ResultWindow.AppendText(GetRetroValueName(RetroParam.QualifyingEdgePercent).AppendColon() + "\n");
            m_retro_QualifyingEdgePercent = ResultWindow.GetLineFromCharIndex(ResultWindow.SelectionStart);

            Color ValueColor;

            // Below the error limit shows Firebrick. Between the error and warning limits shows
            // Goldenrod, but only when warnings are enabled. For example, 70 with error 60 and
            // warning 80 is Goldenrod with warnings on and ForestGreen with them off.
            if (baseResult.QualifiedPercent < baseResult.QualifiedError)
                ValueColor = Color.Firebrick;
            else if (WarningsOption._Enabled && baseResult.QualifiedPercent < baseResult.QualifiedWarning &&
                        baseResult.QualifiedPercent >= baseResult.QualifiedError)
                ValueColor = Color.Goldenrod;
            else
                ValueColor = Color.ForestGreen;

            ResultWindow.SelectionColor = ValueColor;
            ResultWindow.AppendText(indentLevel.ChildIndent + GetRetroValueText(RetroParam.QualifyingEdgePercent, baseResult) + "\n");

            if (_MassCheck._MassCheck)
            {
                SetResultsColor_Normal(ResultWindow);
                ResultWindow.AppendText(GetRetroValueName(RetroParam.AreaTolerance).AppendColon() + "\n");
                m_retro_AreaTolerance = ResultWindow.GetLineFromCharIndex(ResultWindow.SelectionStart);

                // The area is Firebrick outside AreaRange and Goldenrod when it is inside
                // AreaRange but outside AreaWarningRange with warnings enabled. With a range of
                // 900–1100 and a warning range of 950–1050, an area of 930 shows Goldenrod, 1120
                // Firebrick and 1000 ForestGreen.
                if (baseResult.PolygonArea < baseResult.AreaRange.Minimum ||
                    baseResult.PolygonArea > baseResult.AreaRange.Maximum)
                {
                    ValueColor = Color.Firebrick;
                }
                else if (WarningsOption._Enabled && baseResult.PolygonArea < baseResult.AreaWarningRange.Minimum &&
                         baseResult.PolygonArea >= baseResult.AreaRange.Minimum)
                {
                    ValueColor = Color.Goldenrod;
                }
                else if (WarningsOption._Enabled &&
                         baseResult.PolygonArea > baseResult.AreaWarningRange.Maximum && baseResult.PolygonArea <= baseResult.AreaRange.Maximum)
                {
                    ValueColor = Color.Goldenrod;
                }
                else
                {
                    ValueColor = Color.ForestGreen;
                }

                ResultWindow.SelectionColor = ValueColor;

                ResultWindow.AppendText(indentLevel.ChildIndent + GetRetroValueText(RetroParam.AreaTolerance, baseResult) + "\n");
            }


            // Only Success gets normal color; any other status, UsingWarningLimits included, shows
            // this summary line in red.
            if (baseResult.InspectionStatus == CenterOfMassResultCodes.Success)
            {
                SetResultsColor_Normal(ResultWindow);
            }
            else
            {
                ResultWindow.SelectionColor = Color.Red;
            }

            // Center X, center Y and area are each formatted with the pattern "#0.##".
            String line5 = Str.Center_eq_R0_R1_Area_eq_R2.Dflt.Format((Literal)Number.Format(baseResult.CenterX, "{0:#0.##}"), (Literal)Number.Format(baseResult.CenterY, "{0:#0.##}"), (Literal)Number.Format(baseResult.PolygonArea, "{0:#0.##}")) + "\n";

            ResultWindow.AppendText(line5);

            // A successful result ends here, so result code descriptions are looked up and shown
            // only for other statuses.
            if (baseResult.InspectionStatus == CenterOfMassResultCodes.Success)
                return;

            var descriptions = InspectionResultCodeInterpreter.GetResultDescriptions(InspectionTypeDef.ITD_CenterOfMassRegistration, (Int32)baseResult.InspectionStatus);
            ShowResultsDetails(descriptions, ResultWindow, new Indent(Indent1));

        }

        /// <summary>
        /// Label for one parameter line with its units in brackets. As in GetYAxisTitle, any value
        /// other than QualifyingEdgePercent is treated as the area parameter.
        /// </summary>
        private static String GetRetroValueName(RetroParam ParamToShow)
        {
            String itemData = "";

            switch (ParamToShow)
            {
                case RetroParam.QualifyingEdgePercent:
                    itemData = Str.Qualified_Edges.Dflt.Format();
                    itemData += TextHelper.Space + TextHelper.SurroundWith_Brackets(UnitsHelper.GetUnitsString(Misc.Intellispec.Units.Percent, UnitsDisplay.Plot));
                    break;

                case RetroParam.AreaTolerance:
                default:
                    itemData = Str.Feature_Area.Dflt.Format();
                    itemData += TextHelper.Space + TextHelper.SurroundWith_Brackets(UnitsHelper.GetUnitsString(Misc.Intellispec.Units.SquarePixel, UnitsDisplay.Length));
                    break;
            }
            return itemData;
        }

        /// <summary>
        /// The parameterless forms of GetRetroValueName and GetRetroValueString return empty
        /// strings. This class writes its lines through the per-parameter helpers instead.
        /// </summary>
        protected override String GetRetroValueName()
        {
            return "";
        }

        /// <summary>
        /// Edge branch shows the qualified percent followed by the error limit in parentheses. The
        /// area branch shows the area, its reject range and the difference from nominal; an area of
        /// 1030 against a nominal of 1000 reports a delta of 30.
        /// </summary>
        private static String GetRetroValueText(RetroParam ParamToShow, CenterOfMassResults Result)
        {
            String itemData = "";

            switch (ParamToShow)
            {
                case RetroParam.QualifyingEdgePercent:
                    itemData = Number.Format(Result.QualifiedPercent, "{0:#0.##}") + TextHelper.Space + Number.Format(Result.QualifiedError, "{0:#0.##}").SurroundWith_Parens();
                    break;

                default:

                    itemData = Number.Format(Result.PolygonArea) + TextHelper.Space + Str.R0_R1.WideRange.Format(Result.AreaRange.Minimum, Result.AreaRange.Maximum).SurroundWith_Parens();
                    itemData += TextHelper.Space;

                    itemData += Str.R0_eq_R1.NameValue.Format(Str.Delta.Difference,
                    Result.PolygonArea - Result.NominalArea);

                    break;
            }

            return itemData;
        }

        protected override String GetRetroValueString(IInspectionResultsBase thisResult)
        {
            return "";
        }


        /// <summary>
        /// Copies go through the copy constructor, and the non-generic getCopy_ forwards to this
        /// method.
        /// </summary>
        CenterOfMassRegistration ICopyable<CenterOfMassRegistration>.getCopy()
        {
            return new CenterOfMassRegistration(this);
        }

        Object ICopyable.getCopy_()
        {
            return ((ICopyable<CenterOfMassRegistration>)this).getCopy();
        }

        #region IMultiRetroSpecParameterInspection

        /// <summary>
        /// Matches the provider by reference identity against the two RetroSpec provider objects. A
        /// provider that matches neither leaves the current selection unchanged.
        /// </summary>
        void IMultiRetroSpecParameterInspection.Select(IRetroSpecProvider provider)
        {
            if (object.ReferenceEquals(_QualifyingEdgePercent._QualifyingEdgePercent, provider))
            {
                m_selectedParam = RetroParam.QualifyingEdgePercent;
            }
            else if (object.ReferenceEquals(_MassTolerance._MassRange, provider))
            {
                m_selectedParam = RetroParam.AreaTolerance;
            }
        }

        int IMultiRetroSpecParameterInspection.RetroSpecIDForSelected
        {
            get
            {
                return (int)m_selectedParam;
            }
        }

        /// <summary>
        /// Sends the selected parameter's numeric ID, 1 or 2, through the shared edit command
        /// instance.
        /// </summary>
        void IMultiRetroSpecParameterInspection.NotifyRealTimeOfSelection()
        {
            Int32 selectedID = ((IMultiRetroSpecParameterInspection)this).RetroSpecIDForSelected;
            InspectionEditCommands.Instance().UpdateRetroSpecID(selectedID);
        }

        /// <summary>
        /// Name of the selected enum member, such as "AreaTolerance".
        /// </summary>
        string IMultiRetroSpecParameterInspection.SelectionString
        {
            get
            {
                return m_selectedParam.ToString();
            }
        }

        #endregion

        /// <summary>
        /// Gives the two provider objects that Select compares against the same IDs that
        /// RetroSpecIDForSelected reports, which keeps the provider IDs and the selected ID in
        /// step.
        /// </summary>
        protected override void AssignRetroSpecIDs()
        {
            ((IRetroSpecProvider)this._QualifyingEdgePercent._QualifyingEdgePercent).RetroSpecProviderID = (int)RetroParam.QualifyingEdgePercent;
            ((IRetroSpecProvider)this._MassTolerance._MassRange).RetroSpecProviderID = (int)RetroParam.AreaTolerance;
        }

        /// <summary>
        /// Adds this inspection's edge location view root before the base adds its own.
        /// </summary>
        protected override void AssignViewRoots(Dictionary<String, MsgF> viewRoots)
        {
            viewRoots.Add("@Edge Location Setup", Msg.F(Str.Edge_Location.Dflt));

            base.AssignViewRoots(viewRoots);
        }

        /// <summary>
        /// Sequential layout fixes the field order and size as they are read through the pointer,
        /// so reordering or retyping a field changes the message layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct CenterOfMassStyles
        {
            public StyleBase BaseStyle;
            public Results.EdgeStyles EdgeStyle;
            public Misc.GUI.InspectionDisplayStyles.MarkerSpec CenterMarker;

            public LoopStyle EdgeConnections;
            public LineStyle SearchVectors;

            public Int32 ColorGood;
            public Int32 ColorWarning;
            public Int32 ColorError;
        }

        /// <summary>
        /// The routing data must stay first, because UpdatePaintStyles passes the address of
        /// RoutingData as the start of the whole message.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PaintStylesUpdate
        {
            public InspectionTargetBaseData RoutingData;
            public CenterOfMassStyles StyleData;
        }

        /// <summary>
        /// Builds and sends the display styles. The routing header carries the total size of both
        /// structs from Marshal.SizeOf. Its style values come from the camera-dependent base
        /// appearance, with fixed overrides for edge connections and search vectors.
        /// </summary>
        private unsafe void UpdatePaintStyles()
        {
            PaintStylesUpdate updateData = new PaintStylesUpdate();
            updateData.RoutingData = new InspectionTargetBaseData();
            updateData.RoutingData.Initialize(InspectionTargetBaseData.Types.GraphicalRepresentation, _UniqueID.ID, -1, Marshal.SizeOf(updateData));

            Results.BaseAppearance appearance = Results.InspectionAppearance.GetBaseAppearance(this._CameraDimensions_pix);

            updateData.StyleData.BaseStyle = new StyleBase(Color.LightSlateGray, appearance.LineWidth);

            updateData.StyleData.EdgeStyle = appearance.Edges;

            // Both styles start from their inherited defaults, and only the color and line width
            // are then overridden.
            updateData.StyleData.EdgeConnections = LoopStyle.InheritedStyle;

            updateData.StyleData.EdgeConnections.BaseStyle.SetColor(Color.Magenta);
            updateData.StyleData.EdgeConnections.BaseStyle.SetLineWidth(10);

            updateData.StyleData.SearchVectors = LineStyle.InheritedStyle;
            updateData.StyleData.SearchVectors.BaseStyle.SetLineWidth(10);
            updateData.StyleData.SearchVectors.BaseStyle.SetColor(Color.FromArgb(0, 150, 150));

            updateData.StyleData.CenterMarker = appearance.FoundCenter;

            // The good, warning and error colors are converted to color references because the
            // struct stores them as Int32.
            updateData.StyleData.ColorGood = ColorHelper.ToColorRef(appearance.ColorGood);
            updateData.StyleData.ColorWarning = ColorHelper.ToColorRef(appearance.ColorWarning);
            updateData.StyleData.ColorError = ColorHelper.ToColorRef(appearance.ColorError);

            InspectionEditCommands.Instance().SetDisplayStyle(&updateData.RoutingData);
        }
    }
}
