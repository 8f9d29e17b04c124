/*
 * Defines a circle-finding registration inspection that keeps its setup as parameter objects and
 * sends them, along with display styles, to the inspection engine. A learn button starts an
 * engine-side learn and attaches this object as a view. The engine then streams progress through
 * IView.Update, and the final update stores the learned radius and cleans up. TransmitSetup_
 * copies every parameter into an update struct and passes its address, and in Edit mode it also
 * pushes paint styles. ShowSpecificResults writes centre, radius and fail reasons to a result
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RemoteClassLib;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Serialization;
using ParameterLibrary;
using ParameterLib;
using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.GUI.InspectionDisplayStyles;
using TreeDesignHandling;
using BaseP = Misc.GUI.InspectionDisplayStyles.StyleBase;
using StyleA = Misc.GUI.InspectionDisplayStyles.MarkerSpec;
using StyleC = Misc.GUI.InspectionDisplayStyles.LineStyle;
using StyleB = Misc.GUI.InspectionDisplayStyles.LoopStyle;
using ModelViewLib;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Misc.Editing;
using Misc.Colors;
using Selmerix.Localization;
using Selmerix.Controls;
using InspectionEditCommands = RemoteClassLib.InspectionEditCommands;
using LoopStyle = Misc.GUI.InspectionDisplayStyles.LoopStyle;
using InspectionUpdateLearn = RemoteClassLib.InspectionUpdateCommands.InspectionUpdateLearn;
using Misc.Text;
namespace InspectionManagerLib.Registrations
{
   public class HoughRegistration : RegistrationBase, Misc.Copying.ICopyable<HoughRegistration>, IView
   {
      #region Fields
      /// <summary>
      /// Sent to the engine as _LearnTargetSize on every transmit and cleared whenever a learn
      /// finishes or its start fails, so a later transmit does not ask for a learn again.
      /// </summary>
      bool m_learnTargetSize;
      /// <summary>
      /// Progress session that stays open while a learn is running; it is null whenever no session
      /// is open.
      /// </summary>
      ProgressBarSession _OptimizerProgress;
      /// <summary>
      /// Wait cursor created when the learn button is clicked and disposed only when the final
      /// progress update arrives.
      /// </summary>
      HourGlass _hourGlass;
      public PARGROUP_CommonCircularRegistration _CommonCircularRegistration { get; set; }
      public PARGROUP_CommonEdge _CommonEdge { get; set; }
      public PAR_TargetAdaptingRange _TargetAdaptingRange { get; set; }
      public PAR_BoundingRect _BoundingRect { get; set; }
      public PAR_SearchResolution _SearchResolution { get; set; }
      public PAR_MinimumCenterStrength _MinimumCenterStrength { get; set; }
      public PAR_ShowFeatureFit _ShowFeatureFit { get; set; }
      [Category("@Inspection Setup")]
      [RegionExtractionSelectableFromAttribute(RegionExtraction.FindCenter, new RegionExtraction[] { })]
      public PAR_RegionExtractMethod _RegionExtractMethod { get; set; }
      #endregion
      #region Construction
      public HoughRegistration() : this(false, null) { }
      public HoughRegistration(HoughRegistration src) : base(src) { initCopy(src); }
      /// <summary>
      /// With initialize true the parameters get their defaults, and the region extraction is then
      /// forced to FindCenter.
      /// </summary>
      public HoughRegistration(bool initialize, Size? cameraDimensions_pix_)
         : base(cameraDimensions_pix_)
      {
         // Must run before any parameter is touched below, because the parameter properties are
         // read right after it.
         initInstance(initialize);
         if (initialize)
         {
            _RegionExtractMethod._RegionExtractMethod = RegionExtraction.FindCenter;
         }

         // Both are hidden because TransmitSetup_ always sends _ShowVectors and _EnhanceVector as
         // false, whatever these parameters hold.
         _CommonEdge._ShowVectors.SetVisible(false);
         _CommonEdge._EnhanceVector.SetVisible(false);
      }
      static HoughRegistration()
      {
         // Runs once per type before the first instance is built.
         initStatic(typeof(HoughRegistration));
      }
      #endregion
      #region InspectionBase
      public override InspectionClassType _InspectionClassType => InspectionClassType.HoughRegistration;
      /// <summary>
      /// A new TreeDesignInfo is built on each read, with one condition: this inspection can be
      /// made a child of an inspection of class type Parent.
      /// </summary>
      public override TreeDesignInfo _TreeDesignInfo
      {
         get
         {
            List<TreeDesignConditionInfo> conditions = new List<TreeDesignConditionInfo>();
            TreeDesignConditionInfo.Add_CanMakeChildOf(conditions, InspectionClassType.Parent);
            return new TreeDesignInfo(conditions);
         }
      }
      #endregion
      #region RegistrationBase
      /// <summary>
      /// The three factory overloads let the base class create this concrete type without knowing
      /// it, by default, with sensor dimensions, or as a copy of src.
      /// </summary>
      protected override InspectionBase NewInstance()
      {
         return new HoughRegistration();
      }
      protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
      {
         return new HoughRegistration(init, sensorDimensions_pix_);
      }
      protected override InspectionBase NewInstance(InspectionBase src)
      {
         return new HoughRegistration((HoughRegistration)src);
      }
      /// <summary>
      /// True, so the retro value name and value strings below are used for Center Strength.
      /// </summary>
      protected override bool _HasRetroSpecParameters => true;
      /// <summary>
      /// Use this to declare the callbacks to be used by NameValues for UI control.
      /// </summary> 
      protected override void declareCallbacks()
      {
         // Names declared here must match the names re-registered in registerCallbacks so the
         // handlers are bound to the same parameters.
         Callbacks.declare("TargetLearnClicked", _CommonCircularRegistration._LearnTargetSize._Button);
         Callbacks.declare("AdaptingTargetSize", _CommonCircularRegistration._AdaptingTargetSize);
      }
      /// <summary>
      /// Use this to register the callbacks to be used by NameValues for UI control.
      /// </summary>
      protected override void registerCallbacks()
      {
         Callbacks.reRegister("TargetLearnClicked", _CommonCircularRegistration._LearnTargetSize._Button, Event_TargetLearnClicked);
         Callbacks.reRegister("AdaptingTargetSize", _CommonCircularRegistration._AdaptingTargetSize, Event_AdaptingTargetSize);
      }
      /// <summary>
      /// Starts a learn of circle size and centre strength on the engine; the result arrives
      /// asynchronously through IView.Update, not from this call.
      /// </summary>
      void Event_TargetLearnClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
      {
         InspectionUpdateLearn Data = new InspectionUpdateLearn();

         try
         {
            _hourGlass = new HourGlass();
            // Attaching before InvokeLearn means no progress update from the learn can arrive
            // before this object is listening.
            InspectionEditCommands.Instance().Attach(this);
            InspectionUpdateLearn.FlagsT LearnMask =
               InspectionUpdateLearn.FlagsT.CircleSize |
               InspectionUpdateLearn.FlagsT.CircleCenterStrength;

            // Data is passed by ref, but this method does not read it afterwards; completion is
            // handled in Event_LearnStatus.
            InspectionEditCommands.Instance().InvokeLearn(_UniqueID.ID, ref Data, LearnMask);
         }
         catch (Exception ex)
         {
            // When the default handler asks for a rethrow, the exception leaves this method;
            // otherwise the learn flag is cleared and the setup is resent without it.
            if (DefaultExceptionHandler.Handle(ex))
               throw;
            else
            {
               if (m_learnTargetSize)
               {
                  m_learnTargetSize = false;
                  TransmitSetup_Edit();
               }
            }
         }
      }
      /// <summary>
      /// Progress bars are parented to the root editor control, so they show over the editor.
      /// </summary>
      static ProgressBarSession OpenProgressBarSession(ProgressBarCaller caller, int TotalSteps)
      {
         Control parent = (Control)InspectionBase.RootEditor._Editor;
         return ProgressBarManager.OpenSession(parent, caller, TotalSteps);
      }
      /// <summary>
      /// Closing and nulling together lets this be called repeatedly, and it does nothing when no
      /// session is open.
      /// </summary>
      void EnsureOptimizerProgressClosed()
      {
         if (_OptimizerProgress != null)
         {
            _OptimizerProgress.Close();
            _OptimizerProgress = null;
         }
      }
      void IView.Update(object sender)
      {
         Event_LearnStatus(sender);
      }
      /// <summary>
      /// Handles learn progress messages; calls from other threads are re-posted to the editor's UI
      /// thread with BeginInvoke, so the work below always runs on that thread.
      /// </summary>
      void Event_LearnStatus(object Data)
      {
         Control parent = (Control)InspectionBase.RootEditor._Editor;

         if (parent.InvokeRequired)
            parent.BeginInvoke(new Action<object>(Event_LearnStatus), Data);
         else
         {
            // Any other message type, and learn messages for other inspections, are ignored.
            if (Data is InspectionUpdateLearn)
            {
               InspectionUpdateLearn Parms = (InspectionUpdateLearn)Data;
               int Target;

               if (Parms.InspectionID == _UniqueID.ID)
               {
                  Target = Parms.ProgressTotal;

                  int ProgressCurrent = Parms.ProgressCurrent;
                  // A progress count of 1 marks the start of a learn, so any old session is closed
                  // and a new one is opened sized to ProgressTotal. If ProgressTotal is also 1,
                  // the same call then takes the completion branch below.
                  if (ProgressCurrent == 1)
                  {
                     EnsureOptimizerProgressClosed();
                     _OptimizerProgress = OpenProgressBarSession(ProgressBarCaller.HoughLearning, Target);
                  }

                  if (ProgressBarManager._IsAnyTaskAlive)
                     ProgressBarManager.Report(TextHelper.Format("`Learning Target Circle"));

                  // The last step finishes the learn. It reruns the inspections to get fresh
                  // results, takes the radius, and releases the view, the progress session and the
                  // wait cursor.
                  if (ProgressCurrent == Target)
                  {
                     InspectionResultsSet Results = RootEditor.requestReRunInspections();
                     IInspectionResultsBase BaseResults = Results.find(_UniqueID);
                     
                     InspectionEditCommands.HoughResults HoughResults;
                     if (BaseResults != null)
                     {
                        HoughResults = (InspectionEditCommands.HoughResults)BaseResults;
                     }
                     else
                     {
                        // A missing result for this inspection ends the handler here, before the
                        // learn flag is cleared, the view is detached or the progress session is
                        // closed.
                        throw new AssertionFailedException("Failed to learn hough - inspection not found in result set.");
                     }

                     // The radius is stored only when the rerun result is good; otherwise the old
                     // target radius stays in place.
                     if (HoughResults.GetInspectionResult(0) == InspectionEditCommands.InspectionResult.IR_InspectionGood)
                     {
                        // Adding 0.5 before the int cast rounds a positive radius to the nearest
                        // integer: 47.5 gives 48.0 and then 48, while 47.4 gives 47.9 and then 47.
                        _CommonCircularRegistration._TargetRadius._Value = (int)(HoughResults.Radius + .5);
                     }

                     m_learnTargetSize = false;

                     // The setup is resent before the second rerun so that the rerun uses the new
                     // radius and a false learn flag.
                     TransmitSetup_Edit();
                     InspectionBase.RootEditor.requestReRunInspections();
                     InspectionBase.RootEditor.refreshAnyHasChangedState();
                     InspectionBase.RootEditor.refreshModifiedAppearance();

                     InspectionEditCommands.Instance().Detach(this);
                     EnsureOptimizerProgressClosed();

                     if (_hourGlass != null)
                     {
                        _hourGlass.Dispose();
                        _hourGlass = null;
                     }
                  }
               }
            }
         }
      }
      /// <summary>
      /// Keeps the adapting range visible only while target-size adapting is enabled.
      /// </summary>
      void Event_AdaptingTargetSize(object sender, EventArgs e)
      {
         if (_CommonCircularRegistration._AdaptingTargetSize._AdaptingTargetSize)
         {
            _TargetAdaptingRange.SetVisible(true);
         }
         else
         {
            _TargetAdaptingRange.SetVisible(false);
         }
      }

      protected override void verifyInitialization()
      {
         base.verifyInitialization();
         // Checks that every field of type Parameter on this instance was initialized.
         IntializationCheck.checkFieldsInitialized(this, typeof(Parameter));
      }
      protected override void ensureVerify()
      {
         verifyInitialization();
      }
      public override void handleSerializationState(SerializationHandler.State state)
      {
         base.handleSerializationState(state);

         // these calls must be the last thing executed since the only time we know the new instance
         // has been super-imposed on the existing instance is at the HandleSerialization call
         if (state == SerializationHandler.State.Imported)
         {
            // Callbacks are re-registered after import, when the imported values are in place.
            setupCallbacks();
         }
      }
      public override RegionExtraction GetRegionExtraction()
      {
         return _RegionExtractMethod._RegionExtractMethod;
      }
      /// <summary>
      /// Starts from the base sampling and replaces only the vector count with the search vector
      /// count.
      /// </summary>
      public override VectorSampling GetRegionVectorSampling()
      {
         VectorSampling regionVectorSampling = base.GetRegionVectorSampling();
         regionVectorSampling.VectorCount = _CommonCircularRegistration._SearchVectorCount._Value;

         return regionVectorSampling;
      }
      /// <summary>
      /// Always reports E2E for this inspection.
      /// </summary>
      public override InspectionUpdateCommands.DistanceMeasureType GetMeasureType()
      {
         return InspectionUpdateCommands.DistanceMeasureType.E2E;
      }
      /// <summary>
      /// Fills a HoughRegistrationUpdate with the current parameters and hands its address to
      /// TransmitSetup_Final. The struct is a local, so its address is valid only until this method
      /// returns.
      /// </summary>
      unsafe protected override bool TransmitSetup_(SensorID sensorID, InspectionUpdateCommands.InspectionMessageModifiers Modifier)
      {
         bool Transmitted = true;
         InspectionUpdateCommands.HoughRegistrationUpdate Data = new InspectionUpdateCommands.HoughRegistrationUpdate();

         Data.BaseData.InspectionID = (int)_UniqueID;
         Data.BaseData.Modifier = Modifier;
         Data.BaseData.InspectionType = InspectionUpdateCommands.InspectionTypeDef.Par3_HoughRegistration;

         Data.Data.BaseParams = GetBaseParams();

         Data.Data.CircularRegistrationData._SearchDirection = _CommonCircularRegistration._SearchDirection.GetValue();
         Data.Data.CircularRegistrationData._SearchVectorCount = _CommonCircularRegistration._SearchVectorCount._Value;
         // The fields set to literals here are fixed for this inspection, and the UI parameters
         // behind show vectors and enhance vector are hidden in the constructor.
         Data.Data.CircularRegistrationData._ShowVectors = false;
         Data.Data.CircularRegistrationData._TargetRadius = _CommonCircularRegistration._TargetRadius._Value;

         // Target Adapting
         Data.Data.CircularRegistrationData._AdaptingRange = _TargetAdaptingRange._Value;
         Data.Data.CircularRegistrationData._AdaptingTargetSize = _CommonCircularRegistration._AdaptingTargetSize._AdaptingTargetSize;
         // Only a learn in progress sets this, telling the engine to learn the target size on this
         // transmit.
         Data.Data.CircularRegistrationData._LearnTargetSize = m_learnTargetSize;

         // Common Edge
         Data.Data.CircularRegistrationData.EdgeData._EdgeDelta = _CommonEdge._EdgeDelta._Value;
         Data.Data.CircularRegistrationData.EdgeData._EdgeGradient.Minimum = _CommonEdge._EdgeGradient._Min;
         Data.Data.CircularRegistrationData.EdgeData._EdgeGradient.Maximum = _CommonEdge._EdgeGradient._Max;
         Data.Data.CircularRegistrationData.EdgeData._EdgeKernel = _CommonEdge._EdgeKernel._Value;
         Data.Data.CircularRegistrationData.EdgeData._EdgePolarity = _CommonEdge._EdgePolarity._EdgePolarity;
         Data.Data.CircularRegistrationData.EdgeData._EnhanceVector = false;
         Data.Data.CircularRegistrationData.EdgeData._UseEdgeSubpixel = _CommonEdge._UseEdgeSubpixel._Edge_UseSubpixel;
         Data.Data.CircularRegistrationData.EdgeData._ShowEdges = _CommonEdge._ShowEdges._ShowEdges;
         // The edge technique, thickness and the flags below are fixed values that are not exposed
         // as parameters.
         Data.Data.CircularRegistrationData.EdgeData._EdgeDetectionTechnique = InspectionUpdateCommands.EdgeTechnique.Littler;
         Data.Data.CircularRegistrationData.EdgeData._EdgeThickness = 1;
         Data.Data.CircularRegistrationData.EdgeData._EdgeFillAverage = false;
         Data.Data.CircularRegistrationData.EdgeData._EdgeStabilizerEnabled = false;
         Data.Data.CircularRegistrationData.EdgeData._EdgeAbsGradientEnabled = false;

         // circular registration internals
         Data.Data.CircularRegistrationData.RegionExtractMethod = _RegionExtractMethod._RegionExtractMethod;

         // The bounding rectangle is sent as corner X, corner Y, height and width.
         Data.Data._BoundingRect._CornerX = _BoundingRect._XValue;
         Data.Data._BoundingRect._CornerY = _BoundingRect._YValue;
         Data.Data._BoundingRect._Height = _BoundingRect._HeightValue;
         Data.Data._BoundingRect._Width = _BoundingRect._WidthValue;

         Data.Data._MinimumCenterStrength = _MinimumCenterStrength._Value;

         Data.Data._SearchResolution = _SearchResolution._Value;
         Data.Data._ShowFeatureFit = _ShowFeatureFit._ShowFeatureFit;

         TransmitSetup_Final(sensorID, Modifier, (IntPtr)(&Data), Data.GetType());
         // Paint styles are sent only for Edit messages, so other message modifiers change setup
         // without touching the display.
         if (Modifier == InspectionUpdateCommands.InspectionMessageModifiers.Edit)
         {
            UpdatePaintStyles();
         }
         return Transmitted;
      }
      /// <summary>
      /// Builds the display styles for the centre marker, target circle, found circle and radials,
      /// then sends them addressed by the routing header to this inspection.
      /// </summary>
      unsafe void UpdatePaintStyles()
      {
         PaintStylesUpdate CenterStyleData;

         CenterStyleData = new PaintStylesUpdate();
         CenterStyleData.RoutingData = new InspectionEditCommands.InspectionTargetBaseData();
         // The size passed is that of the whole PaintStylesUpdate, so the receiver can read
         // StyleData after the routing header it is given a pointer to.
         CenterStyleData.RoutingData.Initialize(
            InspectionEditCommands.InspectionTargetBaseData.Types.Par3_HoughRegistration,
            _UniqueID.ID,
            -1,
            Marshal.SizeOf(CenterStyleData)
            );
         // Line width, result colours, edge style and centre marker are taken from the base
         // appearance for the current camera dimensions.
         var Appearance = InspectionManagerLib.Results.InspectionAppearance.GetBaseAppearance(_CameraDimensions_pix);

         CenterStyleData.StyleData.BaseStyle = new BaseP(Color.LightSlateGray, Appearance.LineWidth);
         CenterStyleData.StyleData.ColorGood = Appearance.ColorGood.ToColorRef();
         CenterStyleData.StyleData.ColorWarning = Appearance.ColorWarning.ToColorRef();
         CenterStyleData.StyleData.ColorError = Appearance.ColorError.ToColorRef();
         CenterStyleData.StyleData.EdgeStyle = Appearance.Edges;
         CenterStyleData.StyleData.CenterMarker = Appearance.FoundCenter;

         // The width of 10 is set on the local style before it is assigned to both TargetCircle
         // and FoundCircle, which then get their own colours.
         LoopStyle TargetCircle = LoopStyle.InheritedStyle;
         TargetCircle.BaseStyle.SetLineWidth(10);
         CenterStyleData.StyleData.TargetCircle = TargetCircle;
         CenterStyleData.StyleData.TargetCircle.BaseStyle.SetColor(Color.Magenta);

         CenterStyleData.StyleData.FoundCircle = TargetCircle;
         CenterStyleData.StyleData.FoundCircle.BaseStyle.SetColor(Color.FromArgb(0, 150, 150));

         LineStyle Radials = LineStyle.InheritedStyle;
         CenterStyleData.StyleData.Radials = Radials;
         CenterStyleData.StyleData.Radials.BaseStyle.SetLineWidth(10);
         CenterStyleData.StyleData.Radials.BaseStyle.SetColor(Color.FromArgb(0, 150, 150));

         // The address of RoutingData is the start of the struct, so the styles that follow it
         // travel with the same pointer.
         InspectionEditCommands.Instance().SetDisplayStyle(&CenterStyleData.RoutingData);
      }
      public override string GetYAxisTitle()
      {
         return Str.Center_Strength.Hough.Format();
      }

      /// <summary>
      /// Writes the strength error in parentheses, then the centre and radius, in the normal colour
      /// on Pass and in red otherwise. On failure it adds a "Fail Reasons" heading and one red line
      /// for each failure bit that is set.
      /// </summary>
      protected override void ShowSpecificResults(IInspectionResultsBase results, RichTextBox ResultWindow)
      {
         Indent indent1 = new Indent(4);
         Indent indent2 = indent1.ChildIndent;

         SetResultsColor_Normal(ResultWindow);

         InspectionEditCommands.HoughResults Results = ((InspectionEditCommands.HoughResults)results);
         // The "#0.##" format keeps at most two decimals and at least one integer digit, so
         // 3.14159 prints as "3.14" and 0.5 as "0.5".
         string ToAdd = " " + Results.StrengthError.Format("{0:#0.##}").SurroundWith_Parens() + "\n";
         ResultWindow.AppendText(ToAdd);

         if (Results.InspectionStatus == InspectionUpdateCommands.HoughResultCodes.Pass)
         {
            SetResultsColor_Normal(ResultWindow);

            ToAdd = Str.Center_eq_R0_R1_Radius_eq_R2
               .Dflt
               .Format(
                 (Literal)Results.CenterX.Format("{0:#0.##}"),
                 (Literal)Results.CenterY.Format("{0:#0.##}"),
                 (Literal)Results.Radius.Format("{0:#0.##}")
               );
            ToAdd += "\n";
            ResultWindow.AppendText(ToAdd);
         }
         else
         {
            ResultWindow.SelectionColor = Color.Red;
            ToAdd = Str.Center_eq_R0_R1_Radius_eq_R2
               .Dflt
               .Format(
                 (Literal)Results.CenterX.Format("{0:#0.##}"),
                 (Literal)Results.CenterY.Format("{0:#0.##}"),
                 (Literal)Results.Radius.Format("{0:#0.##}")
               );
            ToAdd += "\n";
            ResultWindow.AppendText(ToAdd);

            SetResultsColor_Normal(ResultWindow);
            ToAdd = Str.Fail_Reasons.Dflt.Format().AppendColon();
            ToAdd += "\n";
            ResultWindow.AppendText(ToAdd);

            // InspectionStatus is tested as bit flags, so more than one reason line can appear for
            // a single failure.
            if ((Results.InspectionStatus & InspectionUpdateCommands.HoughResultCodes.Fail_General) == InspectionUpdateCommands.HoughResultCodes.Fail_General)
            {
               ResultWindow.SelectionColor = Color.Red;
               ToAdd = (string)indent2 + Str.General_Failure.Inspection.Format();
               ToAdd += "\n";
               ResultWindow.AppendText(ToAdd);
            }

            if ((Results.InspectionStatus & InspectionUpdateCommands.HoughResultCodes.Fail_NotEnoughEdges) == InspectionUpdateCommands.HoughResultCodes.Fail_NotEnoughEdges)
            {
               ResultWindow.SelectionColor = Color.Red;
               ToAdd = (string)indent2 + Str.Not_enough_edges_found_.Dflt.Format();
               ToAdd += "\n";
               ResultWindow.AppendText(ToAdd);
            }

            if ((Results.InspectionStatus & InspectionUpdateCommands.HoughResultCodes.Fail_CenterStrengthToLow) == InspectionUpdateCommands.HoughResultCodes.Fail_CenterStrengthToLow)
            {
               ResultWindow.SelectionColor = Color.Red;
               ToAdd = (string)indent2 + Str.The_center_strength_was_too_low_suggesting_a_poor_quality_center_.Hough.Format();
               ToAdd += "\n";
               ResultWindow.AppendText(ToAdd);
            }
         }
      }

      protected override string GetRetroValueName()
      {
         return Str.Center_Strength.Hough.Format();
      }

      /// <summary>
      /// Uses the Hough centre strength of the given result, matching the name returned by
      /// GetRetroValueName.
      /// </summary>
      protected override string GetRetroValueString(IInspectionResultsBase thisResult)
      {
         return ((InspectionEditCommands.HoughResults)thisResult).CenterStrength.Format();
      }
      /// <summary>
      /// The two setup roots are added before the base adds its own, and Dictionary.Add throws if a
      /// key is already present.
      /// </summary>
      protected override void AssignViewRoots(Dictionary<string, MsgF> viewRoots)
      {
         viewRoots.Add("@Edge Location Setup", Str.Edge_Location.Dflt.F());
         viewRoots.Add("@Target Circle Setup", Str.Target_Circle.Inspection.F());

         base.AssignViewRoots(viewRoots);
      }

      /// <summary>
      /// The copy is made through the copy constructor, so base state and initCopy both run.
      /// </summary>
      HoughRegistration Misc.Copying.ICopyable<HoughRegistration>.getCopy()
      {
         return new HoughRegistration(this);
      }
      /// <summary>
      /// The non-generic interface simply calls the generic getCopy.
      /// </summary>
      object Misc.Copying.ICopyable.getCopy_()
      {
         return ((Misc.Copying.ICopyable<HoughRegistration>)this).getCopy();
      }
      /// <summary>
      /// Passed to the engine by address, so the field order sets the memory layout, with the
      /// routing header first and the style data right after it.
      /// </summary>
      struct PaintStylesUpdate
      {
         public InspectionEditCommands.InspectionTargetBaseData RoutingData;
         public PaintStyles StyleData;
      }
      /// <summary>
      /// Field order here is also part of the layout read by the receiver, so reordering or adding
      /// fields changes what it reads.
      /// </summary>
      private struct PaintStyles
      {
         public BaseP BaseStyle;
         public Results.EdgeStyles EdgeStyle;
         public StyleA CenterMarker;
         public StyleB FoundCircle;
         public StyleB TargetCircle;
         public StyleC Radials;
         /// <summary>
         /// Colours are stored as int colour refs converted from the appearance colours.
         /// </summary>
         public int ColorGood;
         public int ColorWarning;
         public int ColorError;
      }
      #endregion
   }
}
