/*
 * Configures a measure-extract inspection that acts as a registration step. It holds
 * edge-measurement and reporting parameters, packs them into a MeasureExtractInspectionUpdate
 * message for a sensor, and writes the returned results into a rich text box. A new instance runs
 * initInstance before any defaults are set. After that, a callback on the reporting-mode parameter
 * decides which percentage parameter is visible, and SetupDependencies gives all three percentage
 * parameters one shared percent formatter. TransmitSetup_ first takes the search direction from
 * the inspection named by _DependsOn, then fills and sends the message. Retro-spec selection
 * follows one parameter, the maximum missed edges.
 */
namespace InspectionManagerLib.Registrations
{

	using Misc.Text;
	using ParameterLib;
	using ParameterLib.RetroSpec;
	using Misc.Enumerations;
	using Misc.Intellispec;
	using System.Drawing;
	using Misc.Attributes;
	using Misc.Copying;
	using Misc.Diagnostics;
	using RemoteClassLib;
	using Misc.Exceptions;
	using System;
	using PSerialization.Attributes;
	using LimitsLib.Constraints2;
	using InspectionManagerLib.Interfaces;
	using System.Collections.Generic;
	using Selmerix.Localization;
	using Misc.Colors;
	using System.Windows.Forms;

	/// <summary>
	/// Both ICopyable paths end in the copy constructor, and the three NewInstance overloads map
	/// the base factory calls onto the three constructors.
	/// </summary>
	public class MeasureExtractRegistration : RegistrationBase, ICopyable<MeasureExtractRegistration>, IMultiRetroSpecParameterInspection
	{

		/// <summary>
		/// When this mode changes, Event_ReportingMode runs through the callback registered in
		/// registerCallbacks. The mode also picks the marker color, the position shown in results
		/// and the ShowMeasureLocations value that is sent.
		/// </summary>
		[LocalizedCategory(33, 2, "@Feature")] public ParameterLibrary.PAR_ME_ReportingMode _ReportingMode { get; set; }
		[LocalizedCategory(33, 2, "@Feature")] public ParameterLibrary.PARGROUP_MeasureEdge _MeasureEdgeSetup { get; set; }
		/// <summary>
		/// Of the six parameter properties here, only this one carries PSerializable directly.
		/// </summary>
		[LocalizedCategory(33, 2, "@Feature")][PSerializable] public ParameterLibrary.PAR_ShowMeasures _ShowMeasures { get; set; }

		/// <summary>
		/// Event_ReportingMode makes visible only the percentage that matches the reporting mode,
		/// but TransmitSetup_ sends all three values whatever the mode.
		/// </summary>
		[LocalizedCategory(33, 2, "@Feature")] public ParameterLibrary.PAR_ME_PercentMinEdgesUsed _PercentMinEdgesUsed { get; set; }
		[LocalizedCategory(33, 2, "@Feature")] public ParameterLibrary.PAR_ME_PercentMaxEdgesUsed _PercentMaxEdgesUsed { get; set; }
		[LocalizedCategory(33, 2, "@Feature")] public ParameterLibrary.PAR_ME_PercentAvgEdgesIgnored _PercentAvgEdgesIgnored { get; set; }

		public MeasureExtractRegistration()
			: this(false, null)
		{
		}

		/// <summary>
		/// The edge-gradient defaults below are applied only when initialize is true. The
		/// parameterless constructor passes false, and the copy constructor takes values from its
		/// source instead.
		/// </summary>
		public MeasureExtractRegistration(bool initialize, Size? cameraDimensions_pix_)
			: base(cameraDimensions_pix_)
		{
			// base.constructor is too early.
			initInstance(initialize); // must be before any isRegistrationFor calls, else !m_fields.IsNullOrEmpty(), before setupCallbacks.

			if (initialize)
			{
				// Default gradient range 30 to 255; TransmitSetup_ sends it as
				// EdgeData._EdgeGradient Minimum and Maximum.
				const int defaultGradient_min = 30; // helps not to segment fabric.
				const int defaultGradient_max = 255; // helps not to segment fabric.

				_MeasureEdgeSetup._EdgeGradient._Min = defaultGradient_min;
				_MeasureEdgeSetup._EdgeGradient._Max = defaultGradient_max;
			}
		}

		#region IMultiRetroSpecParameterInspection implementation
		/// <summary>
		/// Starts at MissedEdges, and Select can only set it back to MissedEdges, so no shown path
		/// ever selects OtherResults.
		/// </summary>
		RetroParam m_selectedParam = RetroParam.MissedEdges;

		void IMultiRetroSpecParameterInspection.Select(IRetroSpecProvider provider)
		{
			// Compares object identity, so only the exact max-missed-edges parameter instance
			// counts as a match. Any other provider leaves the selection unchanged.
			if (ReferenceEquals(_MeasureEdgeSetup._MaxMissedEdges._MaxMissedEdges, provider))
				m_selectedParam = RetroParam.MissedEdges;
		}

		/// <summary>
		/// Casts the enum to its number, so MissedEdges gives 1, the same ID that
		/// AssignRetroSpecIDs gives the max-missed-edges provider.
		/// </summary>
		int IMultiRetroSpecParameterInspection.RetroSpecIDForSelected { get { return (int)m_selectedParam; } }

		/// <summary>
		/// Sends the selected ID (1 for MissedEdges) to the shared InspectionEditCommands instance,
		/// so the real-time side follows the current selection.
		/// </summary>
		void IMultiRetroSpecParameterInspection.NotifyRealTimeOfSelection()
		{
			int id = ((IMultiRetroSpecParameterInspection)this).RetroSpecIDForSelected;

			InspectionEditCommands.Instance().UpdateRetroSpecID(id);
		}

		/// <summary>
		/// Gives the enum member's name, for example "MissedEdges".
		/// </summary>
		string IMultiRetroSpecParameterInspection.SelectionString { get { return m_selectedParam.ToString(); } }
		#endregion

		protected override void AssignViewRoots(Dictionary<string, MsgF> viewRoots)
		{
			base.AssignViewRoots(viewRoots);
		}

		/// <summary>
		/// Gives the max-missed-edges parameter provider ID 1, which matches
		/// RetroParam.MissedEdges, so RetroSpecIDForSelected and the provider refer to one ID.
		/// </summary>
		protected override void AssignRetroSpecIDs()
		{
			((IRetroSpecProvider)_MeasureEdgeSetup._MaxMissedEdges._MaxMissedEdges).RetroSpecProviderID = 1;
		}

		// Business/default values.
		Color m_minColor = Color.FromArgb(255, 0, 255);
		/// <summary>
		/// The minimum, maximum and average marker colors are turned into BGR values by ToColorRef
		/// in TransmitSetup_, and GetMeasureColor uses them for the color block in the results
		/// text.
		/// </summary>
		Color m_maxColor = Color.FromArgb(0, 255, 255);
		Color m_avgColor = Color.FromArgb(0, 0, 205);

		/// <summary>
		/// One formatter shared by the three percentage parameters. SetupDependencies assigns it
		/// and sets its percent units, so changing it affects all three.
		/// </summary>
		readonly NumberFormatterWithUnits _PercentNumberFormatter = new NumberFormatterWithUnits();

		public MeasureExtractRegistration(MeasureExtractRegistration src)
			: base(src)
		{
			// The copy gets its own formatter built from the source's formatter. The field is
			// readonly, so it has to be set here in the constructor.
			_PercentNumberFormatter = new NumberFormatterWithUnits(src._PercentNumberFormatter);

			initCopy(src); // Initialize/copy instance members only (not static).
		} // Copy constructor.

		static MeasureExtractRegistration()
		{
			// Registers this type with InspectionBase's static setup once, when the type is first
			// used.
			InspectionBase.initStatic(typeof(MeasureExtractRegistration));
		}

		/// <summary>
		/// Calling this empty static method makes the static constructor run first, as C# requires.
		/// </summary>
		private static void forceStaticConstruction()
		{
		}

		#region InspectionBase members
		public override Misc.Intellispec.InspectionClassType _InspectionClassType { get { return Misc.Intellispec.InspectionClassType.MeasureExtract; } }

		/// <summary>
		/// Builds a new condition list on each read. Its only rule is that this inspection may be
		/// made a child of a PartPlacementMount inspection.
		/// </summary>
		public override TreeDesignInfo _TreeDesignInfo
		{
			get
			{
				List<TreeDesignHandling.TreeDesignConditionInfo> infos = new List<TreeDesignHandling.TreeDesignConditionInfo>();

				TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(infos, Misc.Intellispec.InspectionClassType.PartPlacementMount);

				return new TreeDesignInfo(infos);
			}
		}

		protected override bool _HasRetroSpecParameters { get { return true; } }
		#endregion InspectionBase members

		#region Misc.Copying.ICopyable Members
		MeasureExtractRegistration ICopyable<MeasureExtractRegistration>.getCopy()
		{
			// Copy constructor.
			return new MeasureExtractRegistration(this);
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<MeasureExtractRegistration>)this).getCopy();
		}
		#endregion

		protected override InspectionBase NewInstance()
		{
			return new MeasureExtractRegistration();
		}
		protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
		{
			return new MeasureExtractRegistration(init, sensorDimensions_pix_);
		}
		protected override InspectionBase NewInstance(InspectionBase src)
		{
			MeasureExtractRegistration derivedSrc = (MeasureExtractRegistration)src;

			return new MeasureExtractRegistration(derivedSrc);
		}

		/// <summary>
		/// Declares the "ReportingMode" callback slot, and registerCallbacks then binds it to
		/// Event_ReportingMode under the same key.
		/// </summary>
		protected override void declareCallbacks()
		{
			Callbacks.declare("ReportingMode", _ReportingMode);
		}
		protected override void registerCallbacks()
		{
			Callbacks.reRegister("ReportingMode", _ReportingMode, Event_ReportingMode);
		}

		/// <summary>
		/// Runs after the base setup. Setting the units on the shared formatter after the
		/// assignments still reaches all three parameters, because they hold the same object.
		/// </summary>
		public override void SetupDependencies()
		{
			base.SetupDependencies();

			_PercentMinEdgesUsed._PercentMinEdgesUsed._NumberFormatter = _PercentNumberFormatter;
			_PercentMaxEdgesUsed._PercentMaxEdgesUsed._NumberFormatter = _PercentNumberFormatter;
			_PercentAvgEdgesIgnored._PercentAvgEdgesIgnored._NumberFormatter = _PercentNumberFormatter;


			_PercentNumberFormatter._UnitsMsg = UnitsHelper.GetUnitsMsg(Misc.Intellispec.Units.Percent, UnitsDisplay.Abbreviated);
		}

		/// <summary>
		/// Shows only the percentage parameter for the current mode. For example, Min shows
		/// _PercentMinEdgesUsed and hides the other two, and any other mode value leaves visibility
		/// as it was.
		/// </summary>
		private void Event_ReportingMode(object sender, EventArgs e)
		{
			switch (_ReportingMode._ReportingMode)
			{
				case RemoteClassLib.InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Avg:
					_PercentMinEdgesUsed.SetVisible(false);
					_PercentMaxEdgesUsed.SetVisible(false);
					_PercentAvgEdgesIgnored.SetVisible(true);
					break;
				case RemoteClassLib.InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Min:
					_PercentMinEdgesUsed.SetVisible(true);
					_PercentMaxEdgesUsed.SetVisible(false);
					_PercentAvgEdgesIgnored.SetVisible(false);
					break;
				case RemoteClassLib.InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Max:
					_PercentMinEdgesUsed.SetVisible(false);
					_PercentMaxEdgesUsed.SetVisible(true);
					_PercentAvgEdgesIgnored.SetVisible(false);
					break;
			}
		}

		protected override void verifyInitialization()
		{
			base.verifyInitialization();

			// Checks that the fields of this instance whose type is ParameterLib.Parameter have
			// been initialized, after the base checks.
			IntializationCheck.checkFieldsInitialized(this, typeof(ParameterLib.Parameter));
		}

		protected override void ensureVerify()
		{
			verifyInitialization();
		}

		/// <summary>
		/// Base handling comes first. Only the AssureRunTimeFields state adds a step here,
		/// setupCallbacks; every other state does nothing more.
		/// </summary>
		public override void handleSerializationState(Misc.Serialization.SerializationHandler.State state)
		{
			base.handleSerializationState(state);

			switch (state)
			{
				case Misc.Serialization.SerializationHandler.State.AssureRunTimeFields:
					setupCallbacks();
					break;
			}
		}

		public override string ToString()
		{
			return base.ToString();
		}

		public override RegionExtraction GetRegionExtraction()
		{
			return RegionExtraction.E_RE_MEASURE_EDGE_LOCATION;
		}

		public override InspectionUpdateCommands.DistanceMeasureType GetMeasureType()
		{
			return InspectionUpdateCommands.DistanceMeasureType.E_DM_MEASURE_EXTRACT;
		}

		/// <summary>
		/// Stores only region 0, because there is a single search direction; any other RegionIndex
		/// is ignored.
		/// </summary>
		public override void SetRegionSearchDirection(InspectionUpdateCommands.RegionSearchDirection SearchDirection, int RegionIndex)
		{
			if (RegionIndex == 0)
			{
				_MeasureEdgeSetup._SearchDirection._FillSearchDirection = SearchDirection;
			}
		}

		/// <summary>
		/// Any reporting mode other than Avg, Min or Max gives black.
		/// </summary>
		private Color GetMeasureColor(InspectionUpdateCommands.ME_ReportingMode reporting)
		{
			switch (reporting)
			{
				case InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Avg:
					return m_avgColor;
				case InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Min:
					return m_minColor;
				case InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Max:
					return m_maxColor;
				default:
					return Color.Black;
			}
		}

		/// <summary>
		/// Any mode other than Avg, Min or Max maps to E_ME_SHOW_ALL.
		/// </summary>
		static InspectionUpdateCommands.MeasureLocationsSelection ConvertFrom(InspectionUpdateCommands.ME_ReportingMode reporting)
		{
			switch (reporting)
			{
				default:
					return InspectionUpdateCommands.MeasureLocationsSelection.E_ME_SHOW_ALL;
				case InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Avg:
					return InspectionUpdateCommands.MeasureLocationsSelection.E_ME_SHOW_AVERAGE;
				case InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Min:
					return InspectionUpdateCommands.MeasureLocationsSelection.E_ME_SHOW_MINIMUM;
				case InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Max:
					return InspectionUpdateCommands.MeasureLocationsSelection.E_ME_SHOW_MAXIMUM;
			}
		}

		protected override unsafe bool TransmitSetup_(SensorID sensorID, InspectionUpdateCommands.InspectionMessageModifiers Modifier)
		{
			bool success = true;

			InspectionPartProgram pProgram = InspectionManager.Instance()._CurrentPartProgram;
			InspectionBase PriorInspection;
			// If the inspection named by _DependsOn is found, its region 0 search direction
			// replaces this one's, and that is the value sent below. If it is not found, the
			// stored direction is sent.
			if (pProgram.GetInspection(_DependsOn, out PriorInspection))
			{
				InspectionUpdateCommands.RegionSearchDirection searchDirection = PriorInspection.GetRegionSearchDirection(0);
				SetRegionSearchDirection(searchDirection, 0);
			}

			InspectionUpdateCommands.MeasureExtractInspectionUpdate Params = new InspectionUpdateCommands.MeasureExtractInspectionUpdate();

			Params.BaseData.InspectionID = (int)_UniqueID;
			Params.BaseData.Modifier = Modifier;
			Params.BaseData.InspectionType = InspectionUpdateCommands.InspectionTypeDef.E_IT_MEASURE_EXTRACT;
			Params.Data.BaseParams = GetBaseParams();

			// When markers are turned off the mode is not used and SHOW_NONE is sent; otherwise
			// ConvertFrom maps it, for example Max to E_ME_SHOW_MAXIMUM.
			Params.Data.ShowMeasureLocations = _ShowMeasures._ShowMeasures ? ConvertFrom(_ReportingMode._ReportingMode) : InspectionUpdateCommands.MeasureLocationsSelection.E_ME_SHOW_NONE;

			Params.Data.MeasureSetup._GridSpacing = _MeasureEdgeSetup._VectorSpacing._Value;
			Params.Data.MeasureSetup._MaxMissedEdges = _MeasureEdgeSetup._MaxMissedEdges._Value;
			Params.Data.MeasureSetup._SearchDirection = _MeasureEdgeSetup._SearchDirection._FillSearchDirection;
			Params.Data.MeasureSetup._ShowVectors = _MeasureEdgeSetup._ShowVectors._ShowVectors;
			Params.Data.MeasureSetup.ShowSearchDirection = _MeasureEdgeSetup._ShowSearchDirection._ShowSearchDirection;
			//
			Params.Data.MeasureSetup.EdgeData._EdgeDelta = _MeasureEdgeSetup._EdgeDelta._Value;
			Params.Data.MeasureSetup.EdgeData._EdgeGradient.Minimum = _MeasureEdgeSetup._EdgeGradient._Min;
			Params.Data.MeasureSetup.EdgeData._EdgeGradient.Maximum = _MeasureEdgeSetup._EdgeGradient._Max;
			Params.Data.MeasureSetup.EdgeData._EdgeKernel = _MeasureEdgeSetup._EdgeKernel._Value;
			Params.Data.MeasureSetup.EdgeData._EdgePolarity = _MeasureEdgeSetup._EdgePolarity._EdgePolarity;
			Params.Data.MeasureSetup.EdgeData._ShowEdges = _MeasureEdgeSetup._ShowEdges._ShowEdges;
			Params.Data.MeasureSetup.EdgeData._EnhanceVector = _MeasureEdgeSetup._EnhanceVector._EnhanceVector;
			//
			Params.Data.MeasureSetup.EdgeData._UseEdgeSubpixel = true;
			Params.Data.MeasureSetup.EdgeData._EdgeThickness = 0;
			Params.Data.MeasureSetup.EdgeData._EdgeStabilizerEnabled = false;
			Params.Data.MeasureSetup.EdgeData._EdgeFillAverage = false;
			Params.Data.MeasureSetup.EdgeData._EdgeAbsGradientEnabled = false;
			Params.Data.MeasureSetup.EdgeData._EdgeDetectionTechnique = InspectionUpdateCommands.EdgeTechnique.E_ET_GRADIENT;

			// Just copy reporting settings
			Params.Data.MinColorBGR = m_minColor.ToColorRef();
			Params.Data.MaxColorBGR = m_maxColor.ToColorRef();
			Params.Data.AvgColorBGR = m_avgColor.ToColorRef();
			Params.Data.PercentMinEdgesUsed = _PercentMinEdgesUsed._Value;
			Params.Data.PercentMaxEdgesUsed = _PercentMaxEdgesUsed._Value;
			Params.Data.PercentAvgEdgesIgnored = _PercentAvgEdgesIgnored._Value;

			Params.Data.UseAsRegistration = true;

			Params.Data.ReportingMode = _ReportingMode._ReportingMode;

			// Passes the address of the local struct, which is why the method is unsafe. The
			// pointer is valid only while this call runs.
			TransmitSetup_Final(sensorID, Modifier, new IntPtr(&Params), typeof(InspectionUpdateCommands.MeasureExtractInspectionUpdate));

			// Only edit messages refresh the MeasureExtract paint styles after sending.
			if (Modifier == InspectionUpdateCommands.InspectionMessageModifiers.EditInspection)
			{
				InspectionManagerLib.Algorithms.MeasureExtract.UpdatePaintStyles(this);
			}

			return success;
		}

		/// <summary>
		/// OtherResults gives an empty title; MissedEdges and any other value give the missed-edges
		/// label, so the starting value is always overwritten.
		/// </summary>
		public override string GetYAxisTitle()
		{
			string s = Str.Undefined.Unit.ToUpper();
			switch (m_selectedParam)
			{
				case RetroParam.OtherResults:
					s = "";
					break;
				default:
				case RetroParam.MissedEdges:
					s = Str.Missed_Edges.Dflt.Format();
					break;
			}

			return s;
		}

		protected override string GetRetroDisplayString(IInspectionResultsBase result)
		{
			return "";
		}

		public override int Event_ResultMouseClick(RichTextBox ResultWindow, int XPos, int YPos)
		{
			_ResultsDisplay.ShowEnlargedResultsWindow(ResultWindow);

			// we handled the event.
			return -1;
		}

		public override Cursor SuggestCursorInResultsWindowAt(RichTextBox ResultWindow, int XPos, int YPos)
		{
			// We don't really know the result status without asking our listening results, so default to -1.
			return SuggestCursorInResultsWindowFor(-1);
		}
		private void AddNameValueLine(string sName, string sNumericValue, string sUnits, System.Windows.Forms.RichTextBox rtb, TableMsg msg, System.Drawing.Color color)
		{
			m_resultsFormatter.AddNameValueLine(sName, sNumericValue, sUnits, rtb, msg, color);
		}
		private void AddLine(string sLine, System.Windows.Forms.RichTextBox rtb, TableMsg msg, System.Drawing.Color color, System.Drawing.Color? prependColorBlock)
		{
			m_resultsFormatter.AddLine(sLine, rtb, msg, color, prependColorBlock);
		}
		/// <summary>
		/// Shared by AddLine and AddNameValueLine, which only pass their arguments on to it.
		/// </summary>
		InspectionResultsDisplay.Formatter m_resultsFormatter = new InspectionResultsDisplay.Formatter();

		protected override void ShowSpecificResults(InspectionResultsPackage results, RichTextBox ResultWindow)
		{
			TableMsg ResultsTable = _ResultsDisplay.ResultsTable;
			InspectionEditCommands.MeasureExtractResults mer = (InspectionEditCommands.MeasureExtractResults)results.ThisResult;

			Color lineColorStd;

			Indent baseIndent = new Indent(4);
			Indent indent2 = baseIndent.ChildIndent;
			string sVal;

			// A corrupted result shows only the code descriptions and returns before any values
			// are drawn.
			if ((mer.InspectionStatus & InspectionUpdateCommands.MeasureExtractResultCodes.E_ME_ResultCORRUPTED) == InspectionUpdateCommands.MeasureExtractResultCodes.E_ME_ResultCORRUPTED)
			{
				var resultDescriptions = RemoteClassLib.InspectionResultCodeInterpreter.GetResultDescriptions(InspectionUpdateCommands.InspectionTypeDef.E_IT_MEASURE_EXTRACT, (int)mer.InspectionStatus);
				ShowResultsDetails(resultDescriptions, ResultWindow, ResultsTable, baseIndent);
				return;
			}

			SetResultsColor_Normal(ResultWindow);
			Color stdColor = ResultWindow.ForeColor;

			sVal = GetRetroValueName(RetroParam.MissedEdges).AppendColon();
			AddLine(sVal, ResultWindow, ResultsTable, ResultWindow.ForeColor, null);

			// Red when the count is over the error limit: with 5 missed and a limit of 3 the line
			// is Firebrick, and with 3 and 3 it is ForestGreen.
			if (mer.MissedEdges > mer.MissedEdgesError)
				lineColorStd = System.Drawing.Color.Firebrick;
			else
				lineColorStd = System.Drawing.Color.ForestGreen;

			string sRetroValue = GetRetroValueText(RetroParam.MissedEdges, mer);

			sVal = indent2 + sRetroValue;
			AddLine(sVal, ResultWindow, ResultsTable, lineColorStd, null);

			string nameVal = Msg.F(Str.Center.Shape).ToTranslatedString();
			string posnVal = null;
			Color? blockColor;

			// For modes other than these three, posnVal stays null and the position lines below
			// are skipped.
			switch (_ReportingMode._ReportingMode)
			{
				case InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Avg:
					// "#0.##" keeps at most two decimals, so X 12.345 becomes 12.35 and Y 7
					// becomes 7.
					posnVal = TextHelper.CreateList("#0.##", mer.AveragePosition.X, mer.AveragePosition.Y); // Format elements as an un-altered list of doubles (no units) separated by commas.
					break;
				case InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Min:
					posnVal = TextHelper.CreateList("#0.##", mer.MinimumPosition.X, mer.MinimumPosition.Y); // Format elements as an un-altered list of doubles (no units) separated by commas.
					break;
				case InspectionUpdateCommands.ME_ReportingMode.E_ShowMeasure_Max:
					// compose results string
					posnVal = TextHelper.CreateList("#0.##", mer.MaximumPosition.X, mer.MaximumPosition.Y); // Format elements as an un-altered list of doubles (no units) separated by commas.
					break;
			}

			if (nameVal != null && posnVal != null)
			{
				// The label becomes the center name, a space, then the mode's display name in
				// parentheses.
				nameVal = nameVal + TextHelper.Space + _ReportingMode._ReportingMode.EnumGetItemDisplayName().SurroundWith_Parens();

				// Prepend a color block onto line.
				blockColor = null;
				// The color block appears only when markers are drawn, so it matches the color on
				// screen.
				if (_ShowMeasures._ShowMeasures)
					blockColor = GetMeasureColor(_ReportingMode._ReportingMode);

				AddLine(nameVal, ResultWindow, ResultsTable, stdColor, blockColor);
				AddLine(indent2 + posnVal, ResultWindow, ResultsTable, stdColor, null);
			}

			// Any status other than OK adds the code descriptions after the values that were
			// already written.
			if (mer.InspectionStatus != InspectionUpdateCommands.MeasureExtractResultCodes.E_ME_ResultOK)
			{
				var resultDescriptions = RemoteClassLib.InspectionResultCodeInterpreter.GetResultDescriptions(InspectionUpdateCommands.InspectionTypeDef.E_IT_MEASURE_EXTRACT, (int)mer.InspectionStatus);
				ShowResultsDetails(resultDescriptions, ResultWindow, ResultsTable, baseIndent);

				return;
			}
		}

		enum RetroParam
		{
			/// <summary>
			/// MissedEdges is 1, the ID given to the max-missed-edges provider in
			/// AssignRetroSpecIDs.
			/// </summary>
			MissedEdges = 1,
			OtherResults = 2
		};

		private string GetRetroRetroValueText(RetroParam ParamToShow)
		{
			string s = "";

			switch (ParamToShow)
			{
				case RetroParam.OtherResults:
					s = Str.Other_Results.Dflt.Format();
					break;
				default:
				case RetroParam.MissedEdges:
					s = Str.Missed_Edges.Dflt.Format();
					break;
			}

			return s;
		}

		protected override string GetRetroValueName()
		{
			return "";
		}

		/// <summary>
		/// OtherResults gives an empty name here, unlike the label it gets in GetYAxisTitle.
		/// </summary>
		private static string GetRetroValueName(RetroParam ParamToShow)
		{
			string s = "";

			switch (ParamToShow)
			{
				case RetroParam.MissedEdges:
					s = Str.Missed_Edges.Dflt.Format();
					break;
				case RetroParam.OtherResults:
					break;
			}

			return s;
		}

		/// <summary>
		/// For MissedEdges with formatted values 5 and 3, this gives "5", two spaces, then "(3)".
		/// OtherResults has no extra value and gives only the upper-cased undefined-result text.
		/// </summary>
		private string GetRetroValueText(RetroParam ParamToShow, InspectionEditCommands.MeasureExtractResults Result)
		{
			string value, extraValue; // (extraValue may be null)
			switch (ParamToShow)
			{
				case RetroParam.OtherResults:
					value = Str.Undefined.Result.ToUpper();
					extraValue = null;
					break;
				default:
				case RetroParam.MissedEdges:
					value = Number.Format(Result.MissedEdges);
					extraValue = Number.Format(Result.MissedEdgesError);
					break;
			}

			string aggregate = value;
			if (extraValue != null)
				aggregate = aggregate + TextHelper.Spaces(2) + TextHelper.SurroundWith_Parens(extraValue);
			return aggregate;
		}

		protected override string GetRetroValueString(IInspectionResultsBase result)
		{
			return "";
		}
	}
}
