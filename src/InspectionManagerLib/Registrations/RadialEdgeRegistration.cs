#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;


using InspectionManagerLib.Results;

using Misc.Colors;
using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.GUI.InspectionDisplayStyles;
using Misc.Intellispec;
using Misc.Text;

using ParameterLib;

using Selmerix.Localization;

using RemoteClassLib;

using TreeDesignHandling;

#endregion Using Directives


namespace InspectionManagerLib.Registrations
{
    /// <summary>
    /// Class RadialEdgeRegistration defines a radial edge inspection.
    /// </summary>
    public class RadialEdgeRegistration : RegistrationBase, Misc.Copying.ICopyable<RadialEdgeRegistration>
    {
        #region Nested Types and related functions

        /// <summary>
        /// This struct is passed by pointer to the engine as one block of memory, so field order
        /// and types form the layout the receiver expects. RoutingData must stay first.
        /// </summary>
        struct PaintStylesUpdate
        {
            public InspectionEditCommands.InspectionTargetBaseData RoutingData;
            public RadialEdgeStyles StyleData;
        }
        /// <summary>
        /// This is the same layout as StyleData in PaintStylesUpdate. The colour fields hold
        /// ColorRef integers from ColorHelper.ToColorRef, not System.Drawing.Color values.
        /// </summary>
        struct RadialEdgeStyles
        {
            public StyleBase BaseStyle;
            public EdgeStyles EdgeStyle;
            public MarkerSpec CenterMarker;
            public LoopStyle FoundCircle;
            public LoopStyle TargetCircle;
            public LoopStyle ToleranceCircles;
            public LineStyle Radials;
            public int ColorGood;
            public int ColorWarning;
            public int ColorError;
        }

        #endregion Nested Types and related functions

        /// <summary>
        /// True while a target size learn is requested.
        /// </summary>
        bool m_learnTargetSize;

        #region Properties

        /// <summary>
        /// Gets or sets _CommonCircularRegistration.
        /// </summary>
        public ParameterLibrary.PARGROUP_CommonCircularRegistration _CommonCircularRegistration { get; set; }

        /// <summary>
        /// Gets or sets _CommonEdge.
        /// </summary>
        public ParameterLibrary.PARGROUP_CommonEdge _CommonEdge { get; set; }

        /// <summary>
        /// Gets or sets _RadialTolerance.
        /// </summary>
        public ParameterLibrary.PAR_RadialTolerance _RadialTolerance { get; set; }

        /// <summary>
        /// Gets or sets _QualifyingEdgePercent.
        /// </summary>
        public ParameterLibrary.PAR_QualifyingEdgePercent _QualifyingEdgePercent { get; set; }

        /// <summary>
        /// Gets or sets _RegionExtractMethod.
        /// </summary>
        [RemoteClassLib.RegionExtractionSelectableFromAttribute(RemoteClassLib.RegionExtraction.RADIAL_EDGE_METHOD_0)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("@Inspection Setup")]
        public ParameterLibrary.PAR_RegionExtractMethod _RegionExtractMethod { get; set; }

        #endregion Properties

        #region Construction and Destruction

        /// <summary>
        /// The Default constructor.
        /// </summary>
        public RadialEdgeRegistration()
            : this(false, null)
        {
            ;
        }

        /// <summary>
        /// results formatter.
        /// </summary>
        InspectionResultsDisplay.Formatter m_resultsFormatter = new InspectionResultsDisplay.Formatter();

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="src"></param>
        public RadialEdgeRegistration(RadialEdgeRegistration src)
            : base(src)
        {
            // The copy is made through the base copy first, then initCopy copies this class's
            // parameters.
            initCopy(src);
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="Initialize"></param>
        public RadialEdgeRegistration(bool Initialize, System.Nullable<System.Drawing.Size> cameraDimension_pix_)
            : base(cameraDimension_pix_)
        {
            // initInstance must run before the parameters are used below, because it creates the
            // parameter objects.
            initInstance(Initialize);

            // The region extract method is only forced for a freshly initialised instance. A
            // non-initialising construction keeps whatever value is set later, for example by
            // loading.
            if (Initialize)
            {
                // Choose special part of edge.
                _RegionExtractMethod._RegionExtractMethod = RegionExtraction.RADIAL_EDGE_METHOD_0;
            }

            //--------------------------------------------------------------------------
            // Ensure that certain pars are not visible:

            _CommonEdge._ShowVectors.SetVisible(false);
            _CommonEdge._EnhanceVector.SetVisible(false);
        }

        /// <summary>
        /// Initialize all static variables here.
        /// </summary>
        static RadialEdgeRegistration()
        {
            // The static constructor runs once per type, before the first instance, so the static
            // registration for this class is ready when any constructor runs.
            initStatic(typeof(RadialEdgeRegistration));
        }
        #endregion Construction and Destruction

        #region Overrides of base-class members

        #region Properties which provide essential definitions

        /// <summary>
        /// A statement of what inspection class I am.
        /// </summary>
        public override Misc.Intellispec.InspectionClassType _InspectionClassType
        {
            get
            {
                // This value identifies the inspection type to the rest of the program and has to
                // stay unique to this class.
                return Misc.Intellispec.InspectionClassType.CLASS_RADIAL_EDGE;
            }
        }

        /// <summary>
        /// Gets the TreeDesignInfo that fully defines the location of this inspection in the tree.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                // Define the conditions under which this inspection may be located in the expansion chain.
                List<TreeDesignConditionInfo> conditionsList = new List<TreeDesignConditionInfo>();
                // Condition 1:
                //      This inspection must be a direct child of the inspection tree base.
                TreeDesignConditionInfo.Add_CanMakeChildOf(conditionsList, InspectionClassType.CLASS_INSPECTION_TREE_BASE);

                return new TreeDesignInfo(conditionsList);
            }
        }


        /// <summary>
        /// Make a new instance of this subclass of InspectionBase.
        ///     Instantiate the current class.
        /// </summary>
        /// <returns></returns>
        protected override InspectionBase NewInstance()
        {
            return new RadialEdgeRegistration();
        }

        /// <summary>
        /// Make a new instance of this subclass of InspectionBase.
        /// </summary>
        /// <param name="init"></param>
        /// <param name="sensorDimensions_pix_"></param>
        /// <returns></returns>
        protected override InspectionBase NewInstance(bool init, System.Nullable<System.Drawing.Size> sensorDimensions_pix_)
        {
            return new RadialEdgeRegistration(init, sensorDimensions_pix_);
        }

        /// <summary>
        /// Make a new instance of this subclass of InspectionBase.
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        protected override InspectionBase NewInstance(InspectionBase src)
        {
            return new RadialEdgeRegistration((RadialEdgeRegistration) src);
        }

        /// <summary>
        /// This inspection has retrospection parameters.
        /// </summary>
        protected override bool _HasRetroSpecParameters
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Callback Control

        /// <summary>
        /// Instantiates the doCallback object which is used by other 
        /// than functions which call the callback methods.
        /// </summary>
        protected override void declareCallbacks()
        {
            // The declared name must match the name used in registerCallbacks, or the click
            // handler is not attached.
            Callbacks.declare("TargetLearnClicked", _CommonCircularRegistration._LearnTargetSize._Button);
        }

        /// <summary>
        /// Registers the various callbacks for the parameter events. Actually
        /// it removes any existing callbacks  (i.e. reinitializes the callback
        /// system and reinstates specific callbacks.
        /// </summary>
        protected override void registerCallbacks()
        {
            Callbacks.reRegister("TargetLearnClicked", _CommonCircularRegistration._LearnTargetSize._Button, Event_TargetLearnClicked);
        }

        /// <summary>
        /// This function is called when the User clicks on the LearnTarget button.
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="clickedButton"></param>
        /// <param name="editContext"></param>
        void Event_TargetLearnClicked(ParameterLibrary.ButtonProperty instance, System.Windows.Forms.Control clickedButton, Misc.Editing.IEditContext editContext)
        {
            try
            {
                // The learn flag is sent to the engine inside the setup message, so it has to be
                // set before TransmitSetup_Edit. That way the following re-run measures the radius
                // instead of checking against the stored target.
                m_learnTargetSize = true;
                TransmitSetup_Edit();

                InspectionResultsSet results = RootEditor.requestReRunInspections();
                if (results == null)
                {
                    Logging.Log.writeIntErr(Msg.L("@RadialEdgeRegistration::Event_TargetLearnClicked: The results set is null (editor may not be attached."));
                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.An_internal_error_occured_.Period), Msg.F(Str.Learn_Failed.Dflt));
                    // Every exit path clears the learn flag and transmits again. Without this, the
                    // engine would stay in learn mode and keep overwriting the target on later
                    // runs.
                    m_learnTargetSize = false;
                    TransmitSetup_Edit();
                    return;
                }

                IInspectionResultsBase thisResult = results.find(_UniqueID);
                if (thisResult == null)
                {
                    Logging.Log.writeIntErr(Msg.L("@RadialEdgeRegistration::Event_TargetLearnClicked: The result for id {0} is null.", _UniqueID));
                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.An_internal_error_occured_.Period), Msg.F(Str.Learn_Failed.Dflt));
                    m_learnTargetSize = false;
                    TransmitSetup_Edit();
                    return;
                }

                // This cast assumes the result stored under this inspection's id is always a
                // RadialEdgeResults. A different type throws, and the exception goes to the catch
                // block, which resets the learn flag.
                InspectionEditCommands.RadialEdgeResults res = (InspectionEditCommands.RadialEdgeResults)thisResult;
                if (res.GetInspectionResult(0) == InspectionEditCommands.InspectionResult.IR_InspectionGood)
                {
                    // The radius is rounded half up to the nearest whole pixel. For example, 41.5
                    // becomes 42 and 41.49 becomes 41. The target is only updated when the result
                    // code is INSPECTION_SUCCESS; a failed learn leaves it unchanged.
                    _CommonCircularRegistration._TargetRadius._Value = (int)(res.Radius + 0.5);
                }

                // The learn mode is switched off and the new target radius is transmitted. The
                // second re-run then shows results against the learned target, and the refresh
                // calls mark the editor as modified.
                m_learnTargetSize = false;
                TransmitSetup_Edit();

                RootEditor.requestReRunInspections();
                RootEditor.refreshAnyHasChangedState();
                RootEditor.refreshModifiedAppearance();
            }

            catch (Exception ex)
            {
                // Exceptions that DefaultExceptionHandler asks to be rethrown skip the cleanup
                // below, so the learn flag stays set in that case.
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }

                PopupDialogLib.PMessageBox.Show(Msg.S(Str.An_internal_error_occured_.Period), Msg.F(Str.Learn_Failed.Dflt));
                // Any other failure clears the learn flag, just like the early returns above.
                m_learnTargetSize = false;
                TransmitSetup_Edit();
            }
        }

        /// <summary>
        /// Sets the callbacks up again once this instance has been loaded.
        /// </summary>
        /// <param name="state">The new serialization state of the this object instance.</param>
        public override void handleSerializationState(Misc.Serialization.SerializationHandler.State state)
        {
            base.handleSerializationState(state);

            // Callbacks are not part of the serialized state, so they are re-attached once loading
            // has finished.
            if (state == Misc.Serialization.SerializationHandler.State.LOADED)
            {
                setupCallbacks();
            }
        }
        #endregion Callback Control



        #region Initialization correctness verification

        /// <summary>
        /// Verifiy the initial state.
        /// </summary>
        protected override void verifyInitialization()
        {
            base.verifyInitialization();
            IntializationCheck.checkFieldsInitialized(this, typeof(ParameterLib.Parameter));
        }

        /// <summary>
        /// Verifies the initialization of this inspection.
        /// </summary>
        protected override void ensureVerify()
        {
            verifyInitialization();
        }
        #endregion Initialization correctness verification

        #region Camera motion handling

        /// <summary>
        /// Gets the region-extract method of this inspection.
        /// </summary>
        /// <returns></returns>
        public override RemoteClassLib.RegionExtraction GetRegionExtraction()
        {
            return _RegionExtractMethod._RegionExtractMethod;
        }

        /// <summary>
        /// Gets the region vector sampling of this inspection.
        /// </summary>
        /// <returns></returns>
        public override VectorSampling GetRegionVectorSampling()
        {
            VectorSampling rvs = base.GetRegionVectorSampling();

            // The search vector count from the parameters overrides the base sampling count, so
            // camera motion handling samples as many radials as the inspection searches.
            rvs.VectorCount = _CommonCircularRegistration._SearchVectorCount._Value;
            return rvs;
        }

        /// <summary>
        /// Gets the measure type of this inspection.
        /// </summary>
        /// <returns></returns>
        public override RemoteClassLib.InspectionUpdateCommands.DistanceMeasureType GetMeasureType()
        {
            return RemoteClassLib.InspectionUpdateCommands.DistanceMeasureType.DistanceMeasureSliding;
        }
        #endregion Camera motion handling

        /// <summary>
        /// Transmit the current information in this inspection downward to the InspectionManager.
        /// </summary>
        /// <param name="sensorID"></param>
        /// <param name="Modifier"></param>
        /// <returns></returns>
        unsafe protected override bool TransmitSetup_(SensorID sensorID, InspectionUpdateCommands.InspectionMessageModifiers Modifier)
        {
            bool success = true;

            InspectionUpdateCommands.RadialEdgeInspectionUpdate inspData = new InspectionUpdateCommands.RadialEdgeInspectionUpdate();

            // The unique id is narrowed to int here. The engine matches results to this inspection
            // by this id, which results.find(_UniqueID) relies on.
            inspData.BaseData.InspectionID = (int)_UniqueID;
            inspData.BaseData.Modifier = Modifier;
            inspData.BaseData.InspectionType = InspectionUpdateCommands.InspectionTypeDef.INSP_TYPE_RADIAL_EDGE;
            inspData.Data.BaseParams = GetBaseParams();

            //--------------------------------------------------------------------------
            // Copy common circular registration params:
            inspData.Data.CircularRegistrationData._SearchDirection = _CommonCircularRegistration._SearchDirection.GetValue();
            inspData.Data.CircularRegistrationData._SearchVectorCount = _CommonCircularRegistration._SearchVectorCount._Value;
            // Vector display and vector enhancement are always sent as false. This matches the
            // constructor hiding these parameters, so their stored values have no effect.
            inspData.Data.CircularRegistrationData._ShowVectors = false;
            inspData.Data.CircularRegistrationData._TargetRadius = _CommonCircularRegistration._TargetRadius._Value;
            // The adapting range and the edge technique, thickness, fill, stabiliser and
            // absolute-gradient settings are fixed for this inspection rather than read from
            // parameters.
            inspData.Data.CircularRegistrationData._AdaptingRange = 0;
            inspData.Data.CircularRegistrationData._AdaptingTargetSize = _CommonCircularRegistration._AdaptingTargetSize._AdaptingTargetSize;
            // This is true only while Event_TargetLearnClicked is running a learn pass.
            inspData.Data.CircularRegistrationData._LearnTargetSize = m_learnTargetSize;
            inspData.Data.CircularRegistrationData.EdgeData._EdgeDelta = _CommonEdge._EdgeDelta._Value;
            inspData.Data.CircularRegistrationData.EdgeData._EdgeGradient.Minimum = _CommonEdge._EdgeGradient._Min;
            inspData.Data.CircularRegistrationData.EdgeData._EdgeGradient.Maximum = _CommonEdge._EdgeGradient._Max;
            inspData.Data.CircularRegistrationData.EdgeData._EdgeKernel = _CommonEdge._EdgeKernel._Value;
            inspData.Data.CircularRegistrationData.EdgeData._EdgePolarity = _CommonEdge._EdgePolarity._EdgePolarity;
            inspData.Data.CircularRegistrationData.EdgeData._EnhanceVector = false;
            inspData.Data.CircularRegistrationData.EdgeData._UseEdgeSubpixel = _CommonEdge._UseEdgeSubpixel._Edge_UseSubpixel;
            inspData.Data.CircularRegistrationData.EdgeData._ShowEdges = _CommonEdge._ShowEdges._ShowEdges;

            inspData.Data.CircularRegistrationData.EdgeData._EdgeDetectionTechnique = InspectionUpdateCommands.EdgeTechnique.EdgeTechniqueFirstDifferences;
            inspData.Data.CircularRegistrationData.EdgeData._EdgeThickness = 1;
            inspData.Data.CircularRegistrationData.EdgeData._EdgeFillAverage = false;
            inspData.Data.CircularRegistrationData.EdgeData._EdgeStabilizerEnabled = false;
            inspData.Data.CircularRegistrationData.EdgeData._EdgeAbsGradientEnabled = false;

            inspData.Data.CircularRegistrationData.RegionExtractMethod = _RegionExtractMethod._RegionExtractMethod;

            // The reject and warning limits of the qualifying-edge percentage are sent as separate
            // fields.
            inspData.Data._QualifyingEdgePercent = _QualifyingEdgePercent._Reject;
            inspData.Data._QualifyingEdgeWarning = _QualifyingEdgePercent._Warning;
            inspData.Data._RadialTolerance = _RadialTolerance._Value;

            // inspData lives on the stack, and only its address and type are handed on. The
            // pointer is valid only for the duration of this call, so TransmitSetup_Final must not
            // keep it.
            TransmitSetup_Final(sensorID, Modifier, new IntPtr(&inspData), inspData.GetType());

            // Paint styles are only sent with SETUP_DEFAULT messages. Other modifiers transmit
            // parameters without restyling the display.
            if (Modifier == InspectionUpdateCommands.InspectionMessageModifiers.SETUP_DEFAULT)
            {
                UpdatePaintStyles();
            }
            return success;
        }



        #region Results display

        /// <summary>
        /// Gets the string formatted y-axis title.
        /// </summary>
        /// <returns></returns>
        public override string GetYAxisTitle()
        {
            string title = TextHelper.ToUpper(Str.Undefined.Unit);
            title = TextHelper.Format(Str.Qualified_Edges.Dflt);
            title = title + TextHelper.Space + TextHelper.SurroundWith_Brackets(UnitsHelper.GetUnitsString(Units.PERCENT, UnitsDisplay.Short));
            return title;
        }


        /// <summary>
        /// I return the Retro string here.
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        protected override string GetRetroDisplayString(IInspectionResultsBase result)
        {
            // This inspection has no retro display string; the retro value is given by
            // GetRetroValueString.
            return "";
        }

        /// <summary>
        /// Used to suggest the appropriate cursor for the ResultWindow given
        /// that the position (XPos, YPos) within the window is important somehow.
        /// </summary>
        /// <param name="ResultWindow"></param>
        /// <param name="XPos"></param>
        /// <param name="YPos"></param>
        /// <returns></returns>
        public override System.Windows.Forms.Cursor SuggestCursorInResultsWindowAt
        (
            System.Windows.Forms.RichTextBox ResultWindow,
            int XPos,
            int YPos
        )
        {
            // Position is ignored, and -1 is passed for every point in the window.
            return SuggestCursorInResultsWindowFor(-1);
        }

        /// <summary>
        /// Adds a line to the given results window, using the Global Formatter.
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="rtb"></param>
        /// <param name="msg"></param>
        /// <param name="color"></param>
        void AddLine(string sLine, System.Windows.Forms.RichTextBox rtb, TableMsg msg, Color color)
        {
            m_resultsFormatter.AddLine(sLine, rtb, msg, color);
        }

        /// <summary>
        /// Event-handler for click.
        /// </summary>
        /// <param name="ResultWindow"></param>
        /// <param name="XPos"></param>
        /// <param name="YPos"></param>
        public override int Event_ResultMouseClick
        (
            System.Windows.Forms.RichTextBox ResultWindow,
            int XPos,
            int YPos
        )
        {
            // Any click opens the enlarged results window, whatever the position.
            _ResultsDisplay.ShowEnlargedResultsWindow(ResultWindow);
            return -1;                      // clear check mark
        }

        /// <summary>
        /// Generate the statistics for this inspection.
        /// </summary>
        /// <param name="results"></param>
        /// <param name="ResultWindow"></param>
        protected override void ShowSpecificResults(InspectionResultsPackage results, System.Windows.Forms.RichTextBox ResultWindow)
        {

            InspectionEditCommands.RadialEdgeResults thisResult = (InspectionEditCommands.RadialEdgeResults)results.ThisResult;
            Indent indent = new Indent(4);

            SetResultsColor_Normal(ResultWindow);
            // The qualified error is shown in parentheses with up to two decimals, for example
            // 3.456 shows as (3.46).
            string s = (string)indent + " " + TextHelper.SurroundWith_Parens(Number.Format(thisResult.QualifiedError, "{0:#0.##}"));
            AddLine(s, ResultWindow, _ResultsDisplay.ResultsTable, ResultWindow.ForeColor);
            AddLine("", ResultWindow, _ResultsDisplay.ResultsTable, ResultWindow.ForeColor);

            // The colour chosen here applies to the centre/radius line, which is added with
            // ResultWindow.SelectionColor.
            if (thisResult.InspectionStatus == InspectionUpdateCommands.RadialEdgeResultCodes.SUCCESS)
            {
                SetResultsColor_Normal(ResultWindow);
            }
            else
            {
                SetResultsColor_Error(ResultWindow);
            }

            s = (string)indent + TextHelper.Format(Str.Center_eq_R0_R1_Radius_eq_R2.Dflt, Formatted.Number(thisResult.CenterX, "#0.##"), Formatted.Number(thisResult.CenterY, "#0.##"), Formatted.Number(thisResult.Radius, "#0.##"));
            AddLine(s, ResultWindow, _ResultsDisplay.ResultsTable, ResultWindow.SelectionColor);

            // Detailed descriptions are only listed for a non-success status, using the status
            // value as a code for the radial edge type.
            if (thisResult.InspectionStatus != InspectionUpdateCommands.RadialEdgeResultCodes.SUCCESS)
            {
                var warningCodes = InspectionResultCodeInterpreter.GetResultDescriptions(InspectionUpdateCommands.InspectionTypeDef.INSP_TYPE_RADIAL_EDGE, (int)thisResult.InspectionStatus);
                ShowResultsDetails(warningCodes, ResultWindow, _ResultsDisplay.ResultsTable, indent);
            }
        }
        #endregion Results display

        #region Retropsection Display

        /// <summary>
        /// Gets the string formatted retro-value name of this inspection.
        /// </summary>
        /// <returns></returns>
        protected override string GetRetroValueName()
        {
            string name = TextHelper.Format(Str.Qualified_Edges.Dflt);
            name = name + TextHelper.Space + TextHelper.SurroundWith_Brackets(UnitsHelper.GetUnitsString(Units.PERCENT, UnitsDisplay.Short));
            return name;
        }

        /// <summary>
        /// Gets the string formatted retro-value of this inspection.
        /// </summary>
        /// <param name="thisResult"></param>
        /// <returns></returns>
        protected override string GetRetroValueString(IInspectionResultsBase thisResult)
        {
            // The "as" cast gives null for any other result type, which makes this line throw. One
            // or two decimals are shown, for example 87.25 becomes 87.25 and 87 becomes 87.0.
            return Misc.Text.Number.Format((thisResult as InspectionEditCommands.RadialEdgeResults).QualifiedPercent, "##0.0#");
        }
        #endregion Retropsection generation with newest extentions

        #region Copying

        RadialEdgeRegistration Misc.Copying.ICopyable<RadialEdgeRegistration>.getCopy()
        {
            return new RadialEdgeRegistration(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<RadialEdgeRegistration>)this).getCopy();
        }

        #endregion Copying

        #region View Support
        #region Edit Parameter Pane View

        /// <summary>
        /// Gets the structure of the edit-propery-grid views this of inspection.
        /// </summary>
        /// <param name="viewRoots"></param>
        protected override void AssignViewRoots(Dictionary<string, MsgF> viewRoots)
        {
            // These keys are the view roots used by the property grid categories of the
            // parameters.
            viewRoots.Add("@Edge Location Setup", Msg.F(Str.Edge_Location.Dflt));
            viewRoots.Add("@Target Circle Setup", Msg.F(Str.Target_Circle.Inspection));

            // The specific view roots are added before the base ones. Add throws if a key is
            // already present.
            base.AssignViewRoots(viewRoots);
        }

        /// <summary>
        /// You can sort the given view roots, which are guarenteed to be one created in AssignViewRoots_.
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        protected override List<string> SortViewRoots(List<string> keys)
        {
            return base.SortViewRoots(keys);
        }
        #endregion






        #region Paint Styles

        unsafe void UpdatePaintStyles()
        {
            PaintStylesUpdate pso = new PaintStylesUpdate();

            pso.RoutingData = new InspectionEditCommands.InspectionTargetBaseData();

            pso.RoutingData.Initialize
            (
                InspectionEditCommands.InspectionTargetBaseData.Types.DISPLAY_STYLE,
                _UniqueID.ID,
                -1,
                System.Runtime.InteropServices.Marshal.SizeOf(pso)
            );

            BaseAppearance baseSizing = InspectionAppearance.GetBaseAppearance(_CameraDimensions_pix);
            pso.StyleData.BaseStyle = new StyleBase(Color.LightSlateGray, baseSizing.LineWidth);

            pso.StyleData.EdgeStyle = baseSizing.Edges;
            pso.StyleData.CenterMarker = baseSizing.FoundCenter;
            // LoopStyle is copied by value into each circle below, so each copy keeps line width
            // 10 and then gets its own colour.
            LoopStyle alls = LoopStyle.InheritedStyle;
            alls.BaseStyle.SetLineWidth(10);

            pso.StyleData.TargetCircle = alls;
            pso.StyleData.TargetCircle.BaseStyle.SetColor(Color.Magenta);

            pso.StyleData.FoundCircle = alls;
            pso.StyleData.FoundCircle.BaseStyle.SetColor(Color.FromArgb(0, 150, 150));

            pso.StyleData.ToleranceCircles = alls;
            pso.StyleData.ToleranceCircles.BaseStyle.SetColor(Color.FromArgb(150, 0, 150));

            // The radials use the same colour as the found circle.
            pso.StyleData.Radials = LineStyle.InheritedStyle;
            pso.StyleData.Radials.BaseStyle.SetLineWidth(10);
            pso.StyleData.Radials.BaseStyle.SetColor(Color.FromArgb(0, 150, 150));

            pso.StyleData.ColorGood = ColorHelper.ToColorRef(baseSizing.ColorGood);
            pso.StyleData.ColorWarning = ColorHelper.ToColorRef(baseSizing.ColorWarning);
            pso.StyleData.ColorError = ColorHelper.ToColorRef(baseSizing.ColorError);


            // The address of the routing header is passed, not the whole struct. This relies on
            // RoutingData being the first field of PaintStylesUpdate, with StyleData laid out
            // right after it. The size given to Initialize covers both fields, so reordering the
            // fields or adding members before StyleData changes what the engine reads.
            InspectionEditCommands.Instance().SetDisplayStyle(&pso.RoutingData);
        }
        #endregion Paint Styles

        #endregion View Support

    }

    #endregion Overrides of base-class members
}
