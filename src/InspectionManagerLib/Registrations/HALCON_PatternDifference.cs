/*
 * Defines a pattern-difference inspection for the inspection manager. It holds the setup for a
 * locate region and an inspect region, lets the user pick and save seed bitmaps, edit both regions
 * on a seed image and set center and angle offsets by clicking in the live image, and packs
 * everything into one message for the vision system. Per-program data lives under the HPD
 * directory: seed bitmaps sit in a folder named by the part program ID, and learned template
 * bitmaps sit in a subfolder named by the inspection's unique ID. PrepareInspectionSetup must fill
 * m_rootFolder and m_inspectionFolder before the seed, template and transmit code can find those
 * files. Button handlers change parameters, call TransmitSetup_Edit and ask the editor to rerun
 * inspections. The returned HALCON_PatternDifferenceResults are printed by ShowSpecificResults and
 * are also used by the pick handlers to turn a clicked pixel into offsets.
 */
using System;
using System.IO;
using System.Diagnostics;
using DateTime = System.DateTime;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Misc;
using Misc.Copying;
using Bitmap = System.Drawing.Bitmap;
using Misc.Serialization;
using PSerialization.Attributes;
using LimitsLib;
using LimitsLib.Constraints2;
using LimitsLib.Constraints;
using Misc.GUI;
using Misc.File;
using Misc.Editing;
using Misc.Enumerations;
using Misc.Attributes;
using Misc.Text;
using Misc.GUI.InspectionDisplayStyles;
using ParameterLibrary;
using ModelViewLib;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Colors;
using Misc.Intellispec;
using Selmerix.Localization;
using PopupDialogLib;
using RemoteClassLib;
using static RemoteClassLib.RemoteCommands;
using static RemoteClassLib.InspectionEditCommands;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib.RetroSpec;
using InspectionManagerLib.Inspection;
using InspectionManagerLib.Results;
using GUIElementsLib;

using Misc.Exceptions;
using Path = System.IO.Path;




namespace InspectionManagerLib.Registrations
{
	/// <summary>
	/// Instances come from the three NewInstance overrides or from getCopy. The copy constructor,
	/// unlike the main constructor, does not call PrepareInspectionSetup, so a copy finds its
	/// folders when callbacks are registered or an edit session starts. The plain private fields
	/// below (pick mode, saved values, results line index) are working state for the editor and the
	/// results window, not parameters.
	/// </summary>
	internal class HALCON_PatternDifference : RegistrationBase, ICopyable<HALCON_PatternDifference>
				, ModelViewLib.IView
				, IDisposable
	{ 
	#region Definitions  

		//Enumerations to follow exactly #defines used in C code for this inspection.
		public enum PatternDifferenceSetupProblems
		{
			/// <summary>
			/// These values are bit flags. CheckForSetupProblems ORs them together and
			/// DescribeSetupProblems tests each bit, so a new entry needs the next unused power of
			/// two, and zero must keep meaning that no problem was found.
			/// </summary>
			ePDSP_None					= 0
		, ePDSP_NoSeedSelected		= 1
		};

		/// <summary>
		/// The numeric value of each entry is also its retro-spec provider ID. AssignRetroSpecIDs
		/// gives the defect-size parameter ID 1, and
		/// GetSelectableRetroSpecParameterIndexInResultsWindowAt returns 1 for a click on the
		/// defect-size line, then compares that index with this enum.
		/// </summary>
		private enum RetroParam
		{
			DefectSize = 1
		};

		/// <summary>
		/// Zero-based line of the results RichTextBox where the defect-size label was printed last.
		/// ShowSpecificResults resets it to -1 before printing values and sets it when that line is
		/// written, so -1 means no selectable defect-size line is on screen.
		/// </summary>
		private int m_retro_DefectSize = -1;
		/// <summary>
		/// Parameter currently selected for trending. GetYAxisTitle names the axis from it, and a
		/// click on the line of this same parameter is not reported as a new selection.
		/// </summary>
		private RetroParam m_selectedParam = RetroParam.DefectSize;

		/// <summary>
		/// Center offsets captured when a center pick begins; NotifyInstructionsClosedByUser writes
		/// them back if the user cancels the instructions panel.
		/// </summary>
		private decimal m_savedCenterOffsetX;
		private decimal m_savedCenterOffsetY;
		/// <summary>
		/// Orientation offset captured when an angle pick begins, restored on cancel in the same
		/// way.
		/// </summary>
		private decimal m_savedAngleOffset;
		/// <summary>
		/// Pick in progress. BeginSelectInImage sets it, EndSelectInImage clears it to None, and
		/// NotifyInstructionsClosedByUser reads it to choose which saved values to restore.
		/// </summary>
		private SelectInImageT m_selectingWhat;

		/// <summary>
		/// Paint-style message built by UpdatePaintStyles. RoutingData must stay the first field:
		/// its address is handed on as the start of the whole message, and its size entry is set
		/// from Marshal.SizeOf of the entire struct.
		/// </summary>
		internal struct PaintStylesUpdate 
		{
			public InspectionTargetBaseData RoutingData;			//System info for routing
			public HALCON_PatternRegistrationStyles StyleData;					//Parameters specific to this inspection

		}

		/// <summary>
		/// Style block carried inside the paint message. Field order and types set the byte layout
		/// the receiver reads, so adding, removing or reordering fields changes that layout. The
		/// three status colors are ints produced by ToColorRef, not Color values.
		/// </summary>
		internal struct HALCON_PatternRegistrationStyles
		{
			public StyleBase BaseStyle;
			public MarkerSpec CenterMarker;
			public FixtureStyle Alignment;
			public LineStyle RegionStyle;

		    public int ColorGood;
		    public int ColorWarning;
		    public int ColorError;
		}

	#endregion
		
	#region Parameters

		//Local Parameters
		[LocalizedCategory(2705, 0, "@Registration")]
		public PAR_PD_DefectSensitivity_SD _DefectSensitivity_SD {get;set;}

		[LocalizedCategory(2705, 0, "@Registration")]
		public PAR_PD_DefectSize _DefectSize {get;set;}

		[LocalizedCategory(2705, 0, "@Registration")]
		public PAR_PD_LearnNormalPattern _LearnNormalPattern {get;set;}

		[LocalizedCategory(2705, 0, "@Registration")]
		public PAR_PD_ShowTemplateMean _ShowTemplateMean {get;set;}

		[LocalizedCategory(2705, 0, "@Registration")]
		public PAR_PD_ShowTemplateDeviation _ShowTemplateDeviation {get;set;}

		[LocalizedCategory(2705, 0, "@Registration")]
		public PAR_PD_ShowImageDifference _ShowImageDifference {get;set;}

		[LocalizedCategory(2705, 0, "@Registration")]
		public PAR_PD_ShowOnlyFailingDefects _ShowOnlyFailingDefects {get;set;}

		[LocalizedCategory(2705, 0, "@Registration")]
		public PAR_PD_ShowDefectData _ShowDefectData {get;set;}

		[LocalizedCategory(2705, 0, "@Registration")]
		public PAR_PD_CircleDefects _CircleDefects {get;set;}

		[LocalizedCategory(2705, 0, "@Registration")]
		public PAR_PD_ReportingMode _ReportingMode {get;set;}

		/// <summary>
		/// The center and angle offsets in Advanced Settings can be typed in directly or set by the
		/// two select buttons, which compute them from a point clicked in the image.
		/// </summary>
		[LocalizedCategory(3745, 0, "@Advanced Settings")]
		public PAR_PD_CenterOffsetX _PatternCenterOffsetX {get;set;}

		[LocalizedCategory(3745, 0, "@Advanced Settings")]
		public PAR_PD_CenterOffsetY _PatternCenterOffsetY {get;set;}

		[LocalizedCategory(3745, 0, "@Advanced Settings")]
		public PAR_PD_SelectCenterOffset _SelectCenterOffset {get;set;}

		[LocalizedCategory(3745, 0, "@Advanced Settings")]
		public PAR_PD_OrientOffsetAngle _OrientOffsetAngle {get;set;}

		[LocalizedCategory(3745, 0, "@Advanced Settings")]
		public PAR_PD_SelectOffsetAngle _SelectOffsetAngle {get;set;}

		//Seed Image Parameters, OptionalViewRootAttribute used to make names used elsewhere... (Ugly... param's document???)
        [OptionalViewRoot("`Pattern")]
        public PAR_PD_SeedSelectionList _PatternSeedSelectionList { get; set; }

		/// <summary>
		/// Locate-setup parameters: seed choice and the seed buttons, followed by the pattern
		/// region geometry. The geometry fields are hidden when an edit session starts and are
		/// changed through _PatternRegionEditor, which writes the dialog's values back into them.
		/// </summary>
		[OptionalViewRoot("`Pattern")]
		public PAR_PD_SaveSeed _SaveSeed {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_ViewSeed _ViewSeed {get;set;}

		[OptionalViewRoot("`Pattern")]
		public	PAR_PD_RegionType 		_PatternRegionType {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_GenericX _PatternCircle_CenterX {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_GenericY _PatternCircle_CenterY {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_GenericXY _PatternCircle_Radius {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_GenericIsRing _PatternCircle_IsRing {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_GenericXY _PatternCircle_InnerRadius {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_GenericX _PatternRectangle_TopLeftX {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_GenericY _PatternRectangle_TopLeftY {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_GenericWidth _PatternRectangle_Width {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_GenericHeight _PatternRectangle_Height {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_RegionEditor _PatternRegionEditor {get;set;}

		[OptionalViewRoot("`Pattern")]
		public PAR_PD_ShowPattern _ShowPattern {get;set;}

		//Inspection Region Parameters, OptionalViewRootAttribute used to make names used elsewhere... (Ugly... param's document???)
		[OptionalViewRoot("`Inspection")]
		public	PAR_PD_RegionType 		_InspectionRegionType {get;set;}

		/// <summary>
		/// Inspect-region geometry, arranged like the pattern fields. It is edited through
		/// _InspectionRegionEditor on the same seed image, so both regions share that image's pixel
		/// coordinates.
		/// </summary>
		[OptionalViewRoot("`Inspection")]
		public PAR_PD_GenericX _InspectionCircle_CenterX {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_GenericY _InspectionCircle_CenterY {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_GenericXY _InspectionCircle_Radius {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_GenericIsRing _InspectionCircle_IsRing {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_GenericXY _InspectionCircle_InnerRadius {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_GenericX _InspectionRectangle_TopLeftX {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_GenericY _InspectionRectangle_TopLeftY {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_GenericWidth _InspectionRectangle_Width {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_GenericHeight _InspectionRectangle_Height {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_RegionEditor _InspectionRegionEditor {get;set;}

		[OptionalViewRoot("`Inspection")]
		public PAR_PD_ShowInspectionROI _ShowInspectionROI {get;set;}

		/// <summary>
		/// Decides how the seed file name is formed. Only when it is 0 does the selected list
		/// entry, without its extension, become the seed name in CheckForSetupProblems and
		/// TransmitSetup_. Any other value leaves the bare name unset, so GetSeedName's fallback
		/// name is used. It is serialized under "SeedID" and kept off the property grid.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[PSerializable, PSerializedAs("SeedID")]
		internal int _SeedID { get; private set; }

		/// <summary>
		/// These map each pick mode onto the pressed state of its toggle button. Setting one to
		/// false therefore also releases that button, which is how BeginSelectInImage keeps only
		/// one pick mode pressed.
		/// </summary>
		private bool _SelectCenterOffsetMode { get { return _SelectCenterOffset._IsPressed; } set { _SelectCenterOffset._IsPressed = value; } }
		private bool _SelectOffsetAngleMode { get { return _SelectOffsetAngle._IsPressed; } set { _SelectOffsetAngle._IsPressed = value; } }

		/// <summary>
		/// Orientation is reported as active for every reporting mode except the simple one.
		/// </summary>
		public override InEffect _ProvidesOrientation
		{
			get 
			{
                // okay for computers to autogen orientation
				if (_ReportingMode._ReportingMode == PD_ReportMode.ePD_ReportMode_Simple)
					return InEffect.OptionalCurrentlyInactive;					// Only in AutoGen regions; orientation not available.
				else
					return InEffect.OptionalCurrentlyActive;
			}
		}

	#endregion

	#region Constructors

        /// <summary>
        /// Parameterless construction goes through the main constructor with initialize false, so
        /// the region defaults below are not written.
        /// </summary>
        public HALCON_PatternDifference()
			: this(false, null)
		{
		}

	    /// <summary>
	    /// Part-program folder that holds the seed bitmaps. It stays empty until
	    /// PrepareInspectionSetup finds a manager with a current part program, and
	    /// PopulateAvailableSeeds does nothing while it is empty.
	    /// </summary>
	    private string m_rootFolder = "";			// .HPD file folder.
	    /// <summary>
	    /// Per-inspection folder for the learned mean, deviation and difference bitmaps. It stays
	    /// empty when the unique ID is not positive; Path.Combine then returns just the bare file
	    /// name, so the Show buttons look in the working directory.
	    /// </summary>
	    private string m_inspectionFolder = "";		// file location for .hdv file.
	    /// <summary>
	    /// Shared formatter behind AddNameValueLine and AddLine. It writes each line both to the
	    /// RichTextBox and to the results table.
	    /// </summary>
	    private InspectionResultsDisplay.Formatter m_resultsFormatter = new InspectionResultsDisplay.Formatter();

        /// <summary>
        /// Used by getCopy and by NewInstance(InspectionBase). The base constructor runs first,
        /// then initCopy takes over this class's part of the source.
        /// </summary>
        public HALCON_PatternDifference(HALCON_PatternDifference src)
			: base(src)
		{
			initCopy(src);
		}

        /// <summary>
        /// Main constructor. initInstance runs before any default below is written to the parameter
        /// objects, and PrepareInspectionSetup runs last whether or not defaults were applied.
        /// </summary>
        public HALCON_PatternDifference(bool initialize, System.Drawing.Size? cameraDimension_pix_)
            : base(cameraDimension_pix_)
		{

			initInstance(initialize);

			if (initialize)
			{
                // Both regions are centered on the camera image. For 640 x 480 pixels, the circles
                // sit at (320, 240) with radius 100 and the rectangles start at (220, 140) with
                // size 200 x 200. Integer division drops odd halves, so a width of 641 still gives
                // 320. With no camera size given, 100 x 100 is assumed, which puts the rectangle
                // corners at (-50, -50).
                Size cameraDimension_pix = cameraDimension_pix_ ?? new Size(100, 100);

                _PatternCircle_CenterX._Value = cameraDimension_pix.Width / 2;
                _PatternCircle_CenterY._Value = cameraDimension_pix.Height / 2;
                _PatternCircle_Radius._Value = 100f;
                _PatternCircle_IsRing._IsRing = false;
                _PatternCircle_InnerRadius._Value = 10f;

                _PatternRectangle_TopLeftX._Value = cameraDimension_pix.Width / 2 - 100;
                _PatternRectangle_TopLeftY._Value = cameraDimension_pix.Height / 2 - 100;
                _PatternRectangle_Width._Value = 200f;
                _PatternRectangle_Height._Value = 200f;

                _InspectionCircle_CenterX._Value = cameraDimension_pix.Width / 2;
                _InspectionCircle_CenterY._Value = cameraDimension_pix.Height / 2;
                _InspectionCircle_Radius._Value = 100f;
                _InspectionCircle_IsRing._IsRing = false;
                _InspectionCircle_InnerRadius._Value = 10f;

                _InspectionRectangle_TopLeftX._Value = cameraDimension_pix.Width / 2 - 100;
                _InspectionRectangle_TopLeftY._Value = cameraDimension_pix.Height / 2 - 100;
                _InspectionRectangle_Width._Value = 200f;
                _InspectionRectangle_Height._Value = 200f;
			}

		    // Runs for every construction through this path. It returns early when no part program
		    // is current, leaving both folder fields empty.
		    PrepareInspectionSetup();
		}
        
		/// <summary>
		/// Creates this inspection's file & folder structure.
		/// </summary>
		private void PrepareInspectionSetup()
		{
		    // Builds HPD directory \ part program ID \ unique ID and creates each level that is
		    // missing. Without a manager or current part program, both folder fields keep their
		    // previous values and nothing is created.
		    InspectionManager manager = InspectionManager.Instance();

		    if ((manager == null) || (manager._CurrentPartProgram == null))
		        return;

		    string fileLocation = ProjectFileLocations.Build_HPD_DirectoryPath();
		    if (!Directory.Exists(fileLocation))
		    {
		        Directory.CreateDirectory(fileLocation);
		    }

		    // For example, part program 7 and unique ID 12 give ...\7 for the seeds and ...\7\12
		    // for the learned templates.
		    string folder = manager._CurrentPartProgram._PartProgramID.ToString();
		    m_rootFolder = Path.Combine(fileLocation, folder);
		    if (!Directory.Exists(m_rootFolder))
		    {
		        Directory.CreateDirectory(m_rootFolder);
		    }

		    // figure out the current _UniqueID for this inspection.
		    if (_UniqueID.ID > 0)
		    {
		        // The folder name is the unique ID's text form, the same text PrepareForDeletion
		        // builds to find the folder. Both places must produce it the same way, or deletion
		        // misses the folder.
		        string inspectionTemplateID = String.Format("{0}", _UniqueID);

		        // inspection specific data i.e. HDV, etc. to store in this folder.
		        m_inspectionFolder = Path.Combine(m_rootFolder, inspectionTemplateID);
		        if (!Directory.Exists(m_inspectionFolder))
		        {
		            Directory.CreateDirectory(m_inspectionFolder);
		        }
		    }
		}

	#endregion

	#region register_class

		// only one registration of this type of class is allowed.
		static HALCON_PatternDifference()
		{
			initStatic(typeof(HALCON_PatternDifference));
		}

        //Definition of the class (by ID type)
		public override InspectionClassType _InspectionClassType			
		{ 
			get 
			{
				return InspectionClassType.PatternDifference;
			} 
		}

		/// <summary>
		/// The keys match the OptionalViewRoot attributes on the parameters above. Each key becomes
		/// a property-grid section titled with the message given here, before the base adds its own
		/// roots.
		/// </summary>
		protected override void AssignViewRoots(Dictionary<string, MsgF> viewRoots)
		{
			viewRoots.Add("`Pattern", Msg.F("`Locate Setup"));
			viewRoots.Add("`Inspection", Msg.F("`Inspect Region"));

			base.AssignViewRoots(viewRoots);
		}

        /// <summary>
        /// The incoming keys are ignored and Pattern is always listed before Inspection. A key
        /// added in AssignViewRoots is missing from this order unless it is added here too.
        /// </summary>
        protected override List<string> SortViewRoots(List<string> keys)
        {
            // controls property display order when multiple parameter "sections" are present
            return new List<string>() { "`Pattern", "`Inspection" };
        }

	    //Rules governing movement of Class
		public override TreeDesignInfo _TreeDesignInfo
		{
			get
			{
				// The inspection may be placed under any node, a catalog or a registration.
				List<TreeDesignHandling.TreeDesignConditionInfo> conditions = new List<TreeDesignHandling.TreeDesignConditionInfo>();
				TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(conditions, InspectionClassType.Any);
				TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(conditions, InspectionClassType.Catalog);
				TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(conditions, InspectionClassType.Registration);
                return new TreeDesignInfo(conditions);
			}
		}

	#endregion
	
	#region Instancing

		/// <summary>
		/// The three overrides let the base create instances without knowing the concrete type.
		/// </summary>
		protected override InspectionBase NewInstance()
		{
			return new HALCON_PatternDifference();
		}

    	protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
		{
			return new HALCON_PatternDifference(init, sensorDimensions_pix_);
		}

		/// <summary>
		/// The cast requires src to be a HALCON_PatternDifference; any other type throws
		/// InvalidCastException.
		/// </summary>
		protected override InspectionBase NewInstance(InspectionBase src)
		{
			return new HALCON_PatternDifference((HALCON_PatternDifference)src);
		}

        /// <summary>
        /// Tells the base that this inspection has retro-spec parameters; AssignRetroSpecIDs
        /// supplies the single one it has.
        /// </summary>
        protected override bool _HasRetroSpecParameters
        {
            get { return true; }
        }
	#endregion

	#region Check for Setup Problems

		/// <summary>
		/// </summary>
		/// <returns>
		/// The problems identified with the setup of this inspection in the current part program and camera configuration.  The return type can be cast to type HALCON_PatternDifference.PatternDifferenceSetupProblems to interpret
		/// the return value where HALCON_PatternDifference.PatternDifferenceSetupProblems.ePDSP_None indicates no problems were identified in the experimental part program (!= 0 indicates a problem was identified.)
		/// </returns>
        internal static ProblemTypesT CheckForSetupProblems(InspectionBase inspPattern)
		{
			PatternDifferenceSetupProblems problems = PatternDifferenceSetupProblems.ePDSP_None;
		    IDInfo idInfo = new IDInfo();
            idInfo._PPID = InspectionManager.Instance()._CurrentPartProgramID;
            idInfo._InspectionID = inspPattern._UniqueID;

            // The file checked is rootFolder \ name.bmp, with the name formed by the same rule as
            // in TransmitSetup_. If "seedA.bmp" is selected and the seed ID is 0, the bare name is
            // "seedA" and seedA.bmp is looked for; otherwise GetSeedName supplies its fallback
            // name. For an inspection of another type the three values stay null, null and -1.
            string selectedItem = null;
            string rootFolder = null;
            int seedID = -1;

            HALCON_PatternDifference insp = inspPattern as HALCON_PatternDifference;
            if (insp != null)
            {
                selectedItem = insp._PatternSeedSelectionList._SeedSelectionList._SelectedItem;
                seedID = insp._SeedID;
                rootFolder = insp.m_rootFolder;
            }
            if ((selectedItem != null) && (seedID == 0))
            {
                idInfo._BareName = Path.GetFileNameWithoutExtension(selectedItem);
            }
            string name = GetSeedName(idInfo);
            name += ".bmp";
            string fileLocation = Path.Combine(rootFolder, name);
		    // A missing file sets the no-seed flag. The flags are cast to int for ProblemTypesT,
		    // and DescribeSetupProblems casts them back.
		    if (!File.Exists(fileLocation))
		    {
                problems |= PatternDifferenceSetupProblems.ePDSP_NoSeedSelected;
            }
			return new ProblemTypesT((int) problems);
		}

		internal static SetupProblemDescriptions DescribeSetupProblems(PatternDifferenceSetupProblems problems)
		{
			SetupProblemDescriptions descriptions = new SetupProblemDescriptions();

			// Each set bit adds one description made of the problem text and two remedy texts;
			// with no bits set, the returned collection is empty.
			if ((problems & PatternDifferenceSetupProblems.ePDSP_NoSeedSelected) == PatternDifferenceSetupProblems.ePDSP_NoSeedSelected)
			{
			    descriptions.Add(Msg.S(Str.The_seed_image_file_does_not_exist_.TemplateRegistration), Msg.S(Str.Please_select_a_seed_image_.TemplateRegistration), Msg.S(Str.Please_create_the_template_.TemplateRegistration));
			}

			return descriptions;
		}

		/// <summary>
		/// Casts the stored integer back to this class's flag enum. Bits that match no entry add no
		/// description.
		/// </summary>
		public override SetupProblemDescriptions DescribeSetupProblems(ProblemTypesT problems)
		{
			return DescribeSetupProblems((PatternDifferenceSetupProblems) problems.ProblemTypes);
		}
		public override ProblemTypesT CheckForSetupProblems()
		{
			return CheckForSetupProblems(this);
		}

	#endregion

	#region block_compilation_stuff

		/// <summary>Copies folder data from one folder to another</summary>
		/// <param name="oldPartProgramID">The old part program ID</param>
		/// <param name="newPartProgramID">The new part program ID</param>
		/// <param name="oldInspectionID">The old inspection ID within the part program</param>
		/// <param name="newInspectionID">The new inspection ID within the part program</param>
		public void CopyInspection(int oldPartProgramID, int newPartProgramID, int oldInspectionID, int newInspectionID)
		{
			// Copies through the system xcopy and blocks until each run ends. Nothing is copied
			// when the old part-program folder is missing. Paths are wrapped in quotes so folders
			// with spaces work. The /I switch makes xcopy treat the target as a folder.
			string xCopyPath = System.Environment.ExpandEnvironmentVariables("%SystemRoot%\\System32\\xcopy.exe");

			// this uses the Xcopy.exe running in a command window and waiting for it to finish
			string argument;

			// part program global HPD folder
			string hpdFolder = ProjectFileLocations.Build_HPD_DirectoryPath();

			// old part program folder ID
		    string oldPartProgramId = oldPartProgramID.ToString();

			// old part program folder
			string oldPartProgramFolder = Path.Combine(hpdFolder, oldPartProgramId);

			// find if the target folder has been made already (you can only copy the inspection ID data if the target folder already exists)
			if (!Directory.Exists(oldPartProgramFolder))
				return;
            
			// new part program folder ID
			string newPartProgramId = newPartProgramID.ToString();

			// new part program folder
			string newPartProgramFolder = Path.Combine(hpdFolder, newPartProgramId);

			if (!Directory.Exists(newPartProgramFolder))
			{
				// The part-program level is copied only when the new folder does not exist yet.
				// Without /S, only the files directly in it, such as the seed bitmaps, are copied,
				// not the other inspections' subfolders.
				argument = "\"" + oldPartProgramFolder + "\" \"" + newPartProgramFolder + "\" /I";
			    Process p = Process.Start(xCopyPath, argument);
				p.WaitForExit();  //blocking call
			}

			// old inspection folder ID
		    string oldInspectionId = oldInspectionID.ToString();

			// old inspection folder
			string oldInspectionFolder = Path.Combine(oldPartProgramFolder, oldInspectionId);

			// new inspection folder ID
		    string newInspectionId = newInspectionID.ToString();

			// new inspection folder
			string newInspectionFolder = Path.Combine(newPartProgramFolder, newInspectionId);

			// The inspection's own folder is copied with /S /E so that subfolders, empty ones
			// included, come along. For example, inspection 12 of program 3 copied to inspection
			// 15 of program 4 runs xcopy "...\3\12" "...\4\15" /S /E /I.
			argument = "\"" + oldInspectionFolder + "\" \"" + newInspectionFolder + "\" /S /E /I";
		    Process p1 = Process.Start(xCopyPath, argument);
			p1.WaitForExit(); // blocking call
		}

		/// <summary>Cleans up folder structure files.</summary>
		public override void PrepareForDeletion(PartProgramID? ppid)
		{
			// Removes this inspection's subfolder under the folder of part program ppid (else of the
			// current one), with everything in it, when the unique ID is positive. The seed images in
			// the part program folder are kept.
			// Nothing happens without a manager and a current part program.
			InspectionManager manager = InspectionManager.Instance();

			if ((manager == null) || (manager._CurrentPartProgram == null))
				return;

			string fileLocation = ProjectFileLocations.Build_HPD_DirectoryPath();

			// A null ppid falls back to the current part program. Deleting inspection 12 of
			// program 9 removes ...\9\12 and leaves ...\9 in place.
			string folder = (ppid ?? manager._CurrentPartProgram._PartProgramID).ToString();
			string rootFolder = Path.Combine(fileLocation, folder);

			// figure out the current _UniqueID for this inspection.
			if (_UniqueID.ID > 0)
			{
                string inspectionTemplateID = String.Format("{0}", _UniqueID);

				// inspection specific data I.E. HDV, etc. to store in this folder.
				string inspectionFolder = Path.Combine(rootFolder, inspectionTemplateID);

				if (Directory.Exists(inspectionFolder))
				{
					const bool recursive = true;
					// A recursive delete removes the learned templates and anything else in the
					// folder. A file held open elsewhere makes Directory.Delete throw an
					// IOException.
					Directory.Delete(inspectionFolder, recursive);
				}
			}
		}

	    /// <summary>
        /// </summary>
        /// <returns>
        /// The ID number of the seed image in use (e.g. the image file HPD_{Inspection ID}_{ID #}.bmp)  Returns -1 if no seed image has been saved, 0 if a custom seed image is in use; 1+ if a predefined image number is in use.
        /// </returns>
        public int GetSeedID()
        {
            return _SeedID;
        }

	#endregion
	
	#region Callbacks
		
		/// <summary>
		/// Names each callback and the control it hangs on. registerCallbacks binds handlers to the
		/// same names, so each name must match in both methods.
		/// </summary>
		protected override void declareCallbacks()
		{
			Callbacks.declare("EditPatternRegionClicked", _PatternRegionEditor._Button);
			Callbacks.declare("EditInspectionRegionClicked", _InspectionRegionEditor._Button);
			Callbacks.declare("SaveSeedClicked", _SaveSeed._Button);
			Callbacks.declare("LearnNormalPatternClicked", _LearnNormalPattern._Button);
			Callbacks.declare("ShowTemplateMeanClicked", _ShowTemplateMean._Button);
			Callbacks.declare("ShowTemplateDeviationClicked", _ShowTemplateDeviation._Button);
			Callbacks.declare("ShowImageDifferenceClicked", _ShowImageDifference._Button);
			Callbacks.declare("SelectCenterOffsetClicked", _SelectCenterOffset._Button);
			Callbacks.declare("SelectOffsetAngleClicked", _SelectOffsetAngle._Button);
			Callbacks.declare("PatternRegionType", _PatternRegionType);
			Callbacks.declare("InspectionRegionType", _InspectionRegionType);
			Callbacks.declare("SeedSelected", _PatternSeedSelectionList);
			Callbacks.declare("ViewSeedClicked", _ViewSeed._Button);
		}
		
		/// <summary>
		/// Rebinds every named callback to its handler on the current parameter objects. The
		/// handler comes third in each call and the control second.
		/// </summary>
		protected override void registerCallbacks()
		{
			Callbacks.reRegister("EditPatternRegionClicked", _PatternRegionEditor._Button, Event_EditPatternRegion_Clicked);
			Callbacks.reRegister("EditInspectionRegionClicked", _InspectionRegionEditor._Button, Event_EditInspectionRegion_Clicked);
			Callbacks.reRegister("SaveSeedClicked", _SaveSeed._Button, Event_SaveSeedClicked);
			Callbacks.reRegister("LearnNormalPatternClicked", _LearnNormalPattern._Button, Event_LearnNormalPatternClicked);
			Callbacks.reRegister("ShowTemplateMeanClicked", _ShowTemplateMean._Button, Event_ShowTemplateMeanClicked);
			Callbacks.reRegister("ShowTemplateDeviationClicked", _ShowTemplateDeviation._Button, Event_ShowTemplateDeviationClicked);
			Callbacks.reRegister("ShowImageDifferenceClicked", _ShowImageDifference._Button, Event_ShowImageDifferenceClicked);
			Callbacks.reRegister("SelectCenterOffsetClicked", _SelectCenterOffset._Button, Event_SelectCenterOffsetStateChanged);
			Callbacks.reRegister("SelectOffsetAngleClicked", _SelectOffsetAngle._Button, Event_SelectOffsetAngleStateChanged);
			Callbacks.reRegister("PatternRegionType", _PatternRegionType, Event_PatternRegionTypeChanged);
			Callbacks.reRegister("InspectionRegionType", _PatternRegionType, Event_InspectionRegionTypeChanged);
			Callbacks.reRegister("SeedSelected", _PatternSeedSelectionList, Event_SeedSelected);
			Callbacks.reRegister("ViewSeedClicked", _ViewSeed._Button, Event_ViewTemplateSeed_Clicked);
			// Folder paths and the seed list are refreshed whenever handlers are bound, so they
			// follow the part program that is current at that moment.
			PrepareInspectionSetup();
			PopulateAvailableSeeds();
		}
		
		public override void SetupDependencies()
		{
			base.SetupDependencies();
		}

	#endregion

	#region Supporting_stuff

        /// <summary>
        /// Returns the bare name when one is set, otherwise the fixed text "(error-seed-name-1)".
        /// Callers therefore always get a non-null name to which they append ".bmp". The part
        /// program, inspection and seed ID fields of info are not read.
        /// </summary>
        internal static string GetSeedName(IDInfo info)
        {
            if (info._BareName != null)
            {
                return info._BareName;
            }
            else
            {
                return "(error-seed-name-1)";
            }
        }

	    /// <summary>
	    /// Hides every circle and rectangle field of both regions from the property grid. Their
	    /// values are still transmitted, and the region editor dialogs below write to them.
	    /// </summary>
	    private void HideAllRegionParameters()
		{
			_PatternCircle_CenterX.SetVisible(false);
			_PatternCircle_CenterY.SetVisible(false);
			_PatternCircle_Radius.SetVisible(false);
			_PatternCircle_IsRing.SetVisible(false);
			_PatternCircle_InnerRadius.SetVisible(false);
			_PatternRectangle_TopLeftX.SetVisible(false);
			_PatternRectangle_TopLeftY.SetVisible(false);
			_PatternRectangle_Width.SetVisible(false);
			_PatternRectangle_Height.SetVisible(false);
			_InspectionCircle_CenterX.SetVisible(false);
			_InspectionCircle_CenterY.SetVisible(false);
			_InspectionCircle_Radius.SetVisible(false);
			_InspectionCircle_IsRing.SetVisible(false);
			_InspectionCircle_InnerRadius.SetVisible(false);
			_InspectionRectangle_TopLeftX.SetVisible(false);
			_InspectionRectangle_TopLeftY.SetVisible(false);
			_InspectionRectangle_Width.SetVisible(false);
			_InspectionRectangle_Height.SetVisible(false);
		}

	    /// <summary>
	    /// Order matters: the region fields are hidden and the folders and seed list refreshed
	    /// first, and only then does the editor repaint all states, so the repaint shows the new
	    /// list and the hidden fields.
	    /// </summary>
	    protected override void OnEditSessionStarted(bool MasterInspection)
		{
			HideAllRegionParameters();
			PrepareInspectionSetup();
			PopulateAvailableSeeds();
			RootEditor.refreshAllStates();
		}

	    /// <summary>
	    /// Closes floating result dialogs and drops the results table and its shown flag, so a
	    /// later session starts without old results. The pick instructions panel is closed as well.
	    /// </summary>
	    protected override void OnEditSessionEnded(ApplyOrDiscard applyOrDiscard)
		{
            _ResultsDisplay.CloseFloatingDialogs();

            _ResultsDisplay.ResultsTable = null;					// forget about old results
            _ResultsDisplay.ResultsShown = false;

            RootEditor.CloseInstructions();
		}

        /// <summary>
        /// Builds the panel text: a first row with the pressed button's caption, a full-width
        /// separator, one spacer row, then the click instruction for the chosen pick. Both text
        /// rows use a label width of 25.5. The Apply caption depends on the pick, and the Cancel
        /// caption is the same for both.
        /// </summary>
        internal static InstructionsDisplaySettings GetSelectInImageInstructions(InspectionBase who, SelectInImageT selectWhat, IPARAtom_Button button)
		{
		    TableMsg instr = new TableMsg("main");
		    string name = button.GetDisplayedButtonCaption();
		    float labelWidth = 25.5f;

		    instr.AddRemainingRow(Msg.F(Str.R0.Dflt, (Literal)name), labelWidth);
		    instr.AddRemainingRow(LineSeparatorMsg.FullWidth);
		    instr.AddRowSpacer(1);
		    RecursiveMsgList msg = new RecursiveMsgList();
		    if (selectWhat == SelectInImageT.CenterOffset)
		    {
		        msg.Add(Msg.S(Str.Click_in_the_image_to_select_the_actual_registration_center_.Dflt));
		    }
		    else
		    {
		        msg.Add(Msg.S(Str.Click_in_the_image_to_select_the_actual_orientation_angle_.Dflt));
		    }
		    instr.AddRemainingRow(msg, labelWidth);
		    instr.Complete();

		    return new InstructionsDisplaySettings(who, instr)
		           	{
		           		MsgApplyButtonCaption =
		           			selectWhat == SelectInImageT.CenterOffset
		           				? Msg.F(Str.Apply_Center.CommandButton)
		           				: Msg.F(Str.Apply_Angle.ButtonCaption),
		           		MsgCancelButtonCaption = Msg.F(Str.Cancel_Select.Location),
		           	};
		}
		/// <summary>
		/// Always shows the instructions and first disarms any image click handler. Only when the
		/// matching button is pressed does it save the current values for cancel, arm the handler
		/// and release the other button. The mode field is set even when the button is not pressed.
		/// </summary>
		private void BeginSelectInImage(SelectInImageT selectWhat)
		{
			IPARAtom_Button button = (selectWhat == SelectInImageT.CenterOffset) ? _SelectCenterOffset : _SelectOffsetAngle;

			RootEditor.ShowInstructions(GetSelectInImageInstructions(this, selectWhat, button));

			RootEditor.setupImagePositionSelected(false, null);

			m_selectingWhat = selectWhat;

		    // The center branch saves both offsets and arms NotifyCenterOffsetPicked. The angle
		    // branch below saves the angle and arms NotifyOffsetAnglePicked.
		    if (selectWhat == SelectInImageT.CenterOffset)
		    {
		        if (_SelectCenterOffsetMode)
		        {
                    // remember in case of cancel
					m_savedCenterOffsetX = _PatternCenterOffsetX._CenterOffsetX._Value;
					m_savedCenterOffsetY = _PatternCenterOffsetY._CenterOffsetY._Value;

		            // set up for next event
		            RootEditor.setupImagePositionSelected(true, NotifyCenterOffsetPicked);
		            _SelectOffsetAngleMode = false;
		        }
		    }
		    else
		    {
		        if (selectWhat == SelectInImageT.AngleOffset)
		        {
		            if (_SelectOffsetAngleMode)
		            {
						m_savedAngleOffset = _OrientOffsetAngle._OrientOffsetAngle._Value;

		                // set up for next event
		                RootEditor.setupImagePositionSelected(true, NotifyOffsetAnglePicked);
		                _SelectCenterOffsetMode = false;
		            }
		        }
		    }
		}

		/// <summary>
		/// Undoes BeginSelectInImage: hides the panel, disarms the image click and clears the mode.
		/// Values set by a pick stay as they are.
		/// </summary>
		private void EndSelectInImage()
		{
			RootEditor.HideInstructions();
			RootEditor.setupImagePositionSelected(false, null);
			m_selectingWhat = SelectInImageT.None;
		}

		/// <summary>
		/// Called by both toggle handlers with the state the button has after the click: pressed
		/// starts a pick, released ends it.
		/// </summary>
		private void ChangeSelectState(ButtonProperty instance, SelectInImageT selectWhat)
		{
			if (instance._IsPressed)
				BeginSelectInImage(selectWhat);
			else
				EndSelectInImage();
		}

		/// <summary>
		/// Cancel restores the values saved when the pick began, resends the setup and reruns the
		/// inspection inside one BeginUpdate/EndUpdate block. Any result other than Applied
		/// releases both pick buttons. Applied only hides the panel; it does not disarm the image
		/// click handler here, and the button stays pressed.
		/// </summary>
		public override void NotifyInstructionsClosedByUser(InstructionsResult result)
		{
		    EditorRefreshs refresh = EditorRefreshs.None;
			if (result == InstructionsResult.Cancelled)
			{
				// restore settings from before
				if (m_selectingWhat == SelectInImageT.CenterOffset)
				{
					_PatternCenterOffsetX._CenterOffsetX._Value = m_savedCenterOffsetX;
					_PatternCenterOffsetY._CenterOffsetY._Value = m_savedCenterOffsetY;
				}
				else if (m_selectingWhat == SelectInImageT.AngleOffset)
				{
					_OrientOffsetAngle._OrientOffsetAngle._Value = m_savedAngleOffset;
				}

				RootEditor.BeginUpdate();

				// redisplay cancelled update
				TransmitSetup_Edit();
				RootEditor.requestReRunInspections();

				RootEditor.EndUpdate();

				// Refresh flags accumulate. A cancel asks for a redraw plus state and appearance
				// refreshes, the release below adds a redraw, and UpdateEditor applies them all in
				// one call.
				refresh |= EditorRefreshs.Redraw | EditorRefreshs.AnyHasChangedState | EditorRefreshs.ModifiedAppearance;
			}

			// This branch runs for Cancelled and for every other non-Applied result, so closing
			// the panel any way but Apply leaves no pick mode pressed.
			if (result != InstructionsResult.Applied)
			{
				_SelectCenterOffset._IsPressed = false;
				_SelectOffsetAngle._IsPressed = false;
				refresh |= EditorRefreshs.Redraw;
			}
			else
			{
				RootEditor.HideInstructions();
			}

			RootEditor.UpdateEditor(refresh);
		}

		/// <summary>
		/// Exceptions go to DefaultExceptionHandler, and the catch rethrows only when it returns
		/// true. The center-offset handler below follows the same pattern.
		/// </summary>
		private void Event_SelectOffsetAngleStateChanged(ButtonProperty instance)
		{
			try
			{
				ChangeSelectState(instance, SelectInImageT.AngleOffset);
			}
			catch (System.Exception e)
			{
				if (DefaultExceptionHandler.Handle(e)) throw;
			}
		}

		private void Event_SelectCenterOffsetStateChanged(ButtonProperty instance)
		{
			try
			{
				ChangeSelectState(instance, SelectInImageT.CenterOffset);
			}
			catch (System.Exception e)
			{
				if (DefaultExceptionHandler.Handle(e)) throw;
			}
		}

		// -----------------------------
		// IHALCON_PatternMatch Selection
		// ----------------------------
		public void NotifyCenterOffsetPicked(int X, int Y)
		{
	        // ok, need to do this twice, once to calculate the location and once to correct it.
            InspectionResultsSet ResultsSet = RootEditor.requestReRunInspections();

            // find the image that matches this one.
            HALCON_PatternDifferenceResults result = (HALCON_PatternDifferenceResults)ResultsSet.find(_UniqueID);

		    // don't allow center offset recalculation on just a warning as results may not be good
		    if (result.InspectionStatus == PatternDifferenceResultCodes.PD_SUCCESS)
		    {
		        // find angle difference between current setup and desired setup
		        double spotOrientationAngle = result.PreviousOrientationAngle*0.017453292519943295;

				// The clicked pixel is turned into an offset in the pattern's frame. The click is
				// taken relative to the previous center and rotated back by the previous
				// orientation, with degrees times pi/180 giving radians. The correction shifts are
				// then subtracted and the result rotated by the correction angle. Example:
				// previous center (100, 100), click (110, 100), no corrections. At angle 0 the
				// offset is (10, 0); at angle 90 it is (0, -10).
				RootEditor.BeginUpdate();

				// get pattern's location in original experiement
                double difference_centerX = X - result.PreviousCenterX;
                double difference_centerY = Y - result.PreviousCenterY;
		        
                var spotOrientationAngleCost = Math.Cos(-spotOrientationAngle);
                var spotOrientationAngleSint = Math.Sin(-spotOrientationAngle);
                double spotFinal_centerX = spotOrientationAngleCost* (difference_centerX) - spotOrientationAngleSint* (difference_centerY);
                double spotFinal_centerY = spotOrientationAngleSint* (difference_centerX) + spotOrientationAngleCost* (difference_centerY);

                var angleCorrection = result.AngleCorrection*0.017453292519943295;
                var angleCorrectionCost = Math.Cos(angleCorrection);
                var angleCorrectionSint = Math.Sin(angleCorrection);

                // create the x-y translation matrix
                var spotX = angleCorrectionCost*(spotFinal_centerX - result.HorizontalCorrection) + angleCorrectionSint*(spotFinal_centerY - result.VerticalCorrection);
                var spotY = -angleCorrectionSint*(spotFinal_centerX - result.HorizontalCorrection) + angleCorrectionCost*(spotFinal_centerY - result.VerticalCorrection);

			    // outputs integers, which is okay.
		        _PatternCenterOffsetX._Value = (int)spotX;
		        // The casts truncate toward zero, so 10.8 becomes 10 and -10.8 becomes -10. The
		        // new offsets are then sent, the inspection rerun and every editor view refreshed
		        // within one update block.
		        _PatternCenterOffsetY._Value = (int)spotY;

                TransmitSetup_Edit();
				RootEditor.requestReRunInspections();
				RootEditor.refreshAnyHasChangedState();
				RootEditor.refreshModifiedAppearance();
		        RootEditor.refreshAllParameters();
		        RootEditor.refreshAllStates();

				RootEditor.EndUpdate();
		    }
		    else
		    {
                // Any status other than plain PD_SUCCESS, warnings included, shows this message
                // and leaves the offsets unchanged.
                MsgF message = Msg.F(Str.We_can_only_set_the_center_offset_if_the_inspection_passed_.Dflt);
                MsgF caption = Msg.F(Str.Center_Offset.Dflt);
                PMessageBox.Show(message, caption, MessageBoxIcon.Hand);
		    }
		}

        /// <summary>
        /// Folds an angle into 0..360 inclusive by adding or subtracting whole turns. For example,
        /// -30 becomes 330, 725 becomes 5, and 720 becomes 360, because the loop stops once the
        /// value is no longer above 360.
        /// </summary>
        private static double MakeAngleSafe(double AngleIn)
        {
            double angle = AngleIn;

            while (angle < 0)
                angle = angle + 360d;

            while (angle > 360)
                angle = angle - 360d;

            return angle;
        }

		public void NotifyOffsetAnglePicked(int X, int Y)
		{
            // The offset is zeroed and sent before the rerun, so the orientation angle read from
            // the new result is measured without the old offset.
            _OrientOffsetAngle._Value = 0;

            TransmitSetup_Edit();
            InspectionResultsSet ResultsSet = RootEditor.requestReRunInspections();

            // find the image that matches this one.
            HALCON_PatternDifferenceResults result = (HALCON_PatternDifferenceResults)ResultsSet.find(_UniqueID);

		    if (result.InspectionStatus == PatternDifferenceResultCodes.PD_SUCCESS)
		    {
				RootEditor.BeginUpdate();

                double degToRad = Math.Acos(0) / 90.0;     // pi * 2 / 360
                double radToDeg = 1 / degToRad;

                double centerX;
                double centerY;
                double orientationAngle;
                double theta0;

                centerX = result.CenterX;
                centerY = result.CenterY;
                orientationAngle = result.OrientationAngle;

                theta0 = -orientationAngle;

                // Measures the click's angle around the found center, clockwise from straight up,
                // with image y growing downward. Atan2 takes x first here, so it counts from the
                // vertical axis. With center (100, 100): a click at (100, 50) gives 0, (150, 100)
                // gives 90, (100, 150) gives 180 and (50, 100) gives 270.
                double point1x = (centerX - X);
                double point1y = (centerY - Y);

                double point1z = Math.Atan2(point1x, point1y);
                double point1zd = point1z * radToDeg;
                if (point1zd > 0)
                    point1zd = 360 - point1zd;
                else
                    point1zd = point1zd * -1;

                point1zd = MakeAngleSafe(point1zd);

                // The found orientation is subtracted and the sum folded into 0..360. A click
                // angle of 90 with an orientation of 100 gives -10, which is stored as 350.
                double newRotation = point1zd + theta0;

                newRotation = MakeAngleSafe(newRotation);

                _OrientOffsetAngle._Value = newRotation;

                TransmitSetup_Edit();
				RootEditor.requestReRunInspections();
				RootEditor.refreshAnyHasChangedState();
				RootEditor.refreshModifiedAppearance();
		        RootEditor.refreshAllParameters();
		        RootEditor.refreshAllStates();

				RootEditor.EndUpdate();
		    }
		    else
		    {
                MsgF message = Msg.F(Str.We_can_only_set_the_offset_angle_if_the_inspection_passed_.Dflt);
                MsgF caption = Msg.F(Str.Offset_Angle.Dflt);
                PMessageBox.Show(message, caption, MessageBoxIcon.Hand);
		    }
		}
        private static double Convert2ImageAngle(double Angle)
        {
            double newAngle = Angle;
            newAngle = 540 - Angle; // the image space is always reversed from screen/real world space (since the image plane is flipped in sapera)

            while (newAngle > 360)
                newAngle = newAngle - 360;

            while (newAngle < 0)
                newAngle = newAngle + 360;

            return newAngle;
        }

		// =========================================================
		// Notifications
		// =========================================================
		private void Event_SeedSelected(object sender, System.EventArgs args)
		{
		}

		private void Event_PatternRegionTypeChanged(object sender, System.EventArgs args)
		{
		}

		private void Event_InspectionRegionTypeChanged(object sender, System.EventArgs args)
		{
		}
        /// <summary>
        /// The name dialog starts with the selected seed's name without its extension and checks
        /// names through FileNameValidator against bmp files in the part-program folder. Cancel
        /// changes nothing. On OK, the typed name gets a .bmp extension, and an existing file needs
        /// a Yes before RootEditor.saveImage writes the current image there.
        /// </summary>
        private void Event_SaveSeedClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
		{
            //Get the name
            var file = Str.Undefined.FileName.ToUpper();
			var filename = "";
			bool writeSeed = true;
            DialogResult result = DialogResult.Cancel;


            // file name validator 
            FileNameValidator validator = new FileNameValidator(m_rootFolder, "bmp");
            validator._NonUniqueMode = WarningOrError.Error;
            
            // select the initial file box only with the selected item filename
		    string defaultSelected = _PatternSeedSelectionList._SeedSelectionList._SelectedItem ?? "";
            defaultSelected = Path.GetFileNameWithoutExtension(defaultSelected);

            using (FormEditNameV2 dialog = new FormEditNameV2(Msg.F(Str.Template_Filename.TemplateMatch).ToTranslatedString(), defaultSelected, validator.ValidateAsUniqueFileName))
            {
                dialog.AddAllowedCharacters(",");	// TR 2776: add comma to the list of allowed characters.
                result = dialog.ShowDialog();
                file = dialog._Text;
            }
            if (result == DialogResult.OK)
		    {
				// ChangeExtension replaces any extension the user typed, so "part.A" becomes
				// "part.bmp".
				filename = Path.ChangeExtension(file, "bmp");
                var fileLocation = Path.Combine(m_rootFolder, filename);

		        //Make sure they want write it if it exists
		        if (File.Exists(fileLocation))
		        {
		            RecursiveMsgList problem = new RecursiveMsgList();
                    problem.Add(Msg.S(Str.The_file_already_exists_.Dflt));
                    problem.Add(SpacingMsg.NewLine);
                    problem.Add(Msg.S(Str.Do_you_wish_to_overwrite_the_seed_image_file_.TemplateRegistration));
                    problem.Add(SpacingMsg.NewLine);
                    problem.Add(SpacingMsg.NewLine);
                    problem.Add(Msg.F(Str.R0.Dflt, (Name)filename));

                    DialogResult overwriteResult = PMessageBox.Show(problem, Msg.F(Str.Overwrite_Seed_File_.TemplateRegistration), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (overwriteResult == DialogResult.No || overwriteResult == DialogResult.Cancel)
		                writeSeed = false;
		        }

                // After a write attempt, successful or not, the seed list is rebuilt, the new name
                // is selected and the setup is resent with a rerun. Declining the overwrite skips
                // all of this.
                if (writeSeed)
                {
                    bool saved = RootEditor.saveImage(fileLocation);

                    if (saved)
                    {
                        PMessageBox.Show(Msg.F(Str.Saved_to_R0.Dflt, (Name)fileLocation), Msg.F(Str.Saved_Template.TemplateMatch));
                        Msg.F(Str.Saved_Seed.FeedbackTR);
                    }
                    else
                    {
                        PMessageBox.Show(Msg.F(Str.Please_make_sure_you_have_selected_a_part_bar_.RetroSpec), Msg.F(Str.Save_Seed_Failed.TemplateRegistration), MessageBoxIcon.Hand);
                    }

                    PopulateAvailableSeeds();
                    SelectedSeedIs(filename);
                    TransmitSetup_Edit();
                    RootEditor.requestReRunInspections();
                    RootEditor.refreshAnyHasChangedState();
                    RootEditor.refreshModifiedAppearance();
                }
            }
		}
		
		/// <summary>
		/// Asks the vision system, by unique ID, to learn. The update returned through the out
		/// parameter is not read here; parameters are refreshed first, then the inspection is rerun
		/// and the states refreshed.
		/// </summary>
		private void Event_LearnNormalPatternClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
		{
		    InspectionUpdateLearn updateLearn;

            var inspectCommands = InspectionEditCommands.Instance();
            inspectCommands.InvokeLearn(_UniqueID.ID, out updateLearn);
		    RootEditor.refreshAllParameters();
		    RootEditor.requestReRunInspections();
		    RootEditor.refreshAnyHasChangedState();
		    RootEditor.refreshModifiedAppearance();
		}

		/// <summary>
		/// The seed is checked silently, and an invalid seed shows one generic message instead. The
		/// bitmap is decoded from the file's bytes, so the file is not held open while the dialog
		/// runs. The dialog's image size is the camera size, which the check has just matched
		/// against the bitmap. A region type other than circle or rectangle opens no dialog.
		/// </summary>
		private void Event_EditPatternRegion_Clicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
		{
		    try
		    {
                bool showErrorDialogs = false;
                if (IsSeedValid(showErrorDialogs))
		        {
		            string seedFile = _PatternSeedSelectionList._SeedSelectionList._SelectedItem;
		            if (seedFile != null)
		            {
		                string fileLocation = Path.Combine(m_rootFolder, seedFile);
		                Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(fileLocation)));
		                int width = bitmap.Width;
		                int height = bitmap.Height;
		                DialogResult dr = DialogResult.Cancel;
		                switch (_PatternRegionType._RegionType)
		                {
		                    case PD_RegionType.ePD_RegionType_Circle:
		                        using (FormRegion_CircleEditor regionDialog = new FormRegion_CircleEditor())
		                        {
		                            string title = string.Format("Part Location Region : Edit Circle");

		                            regionDialog.FormTitle = title;
		                            regionDialog.ImageSize = _CameraDimensions_pix;
		                            regionDialog.ImageFilename = seedFile;
		                            regionDialog.ImageViewOnly = false;
		                            regionDialog.AllowRegionMovement = false;
		                            regionDialog.DisplayImage = bitmap;
		                            regionDialog.IsRingRegion = _PatternCircle_IsRing._IsRing;
		                            regionDialog.CircleCenterX = _PatternCircle_CenterX._Value;
		                            regionDialog.CircleCenterY = _PatternCircle_CenterY._Value;
		                            regionDialog.CircleRadius = _PatternCircle_Radius._Value;
		                            regionDialog.CircleInnerRadius = _PatternCircle_InnerRadius._Value;

		                            dr = regionDialog.ShowDialog();
		                            bitmap.Dispose();

		                            // OK and Yes both accept. The dialog's values are copied back,
		                            // sent and rerun; any other result leaves the region as it
		                            // was.
		                            if ((dr == DialogResult.OK) || (dr == DialogResult.Yes))
		                            {
		                                _PatternCircle_CenterX._Value = regionDialog.CircleCenterX;
		                                _PatternCircle_CenterY._Value = regionDialog.CircleCenterY;
		                                _PatternCircle_Radius._Value = regionDialog.CircleRadius;
		                                _PatternCircle_IsRing._IsRing = regionDialog.IsRingRegion;
		                                _PatternCircle_InnerRadius._Value = regionDialog.CircleInnerRadius;
		                                TransmitSetup_Edit();
		                                RootEditor.requestReRunInspections();
		                                RootEditor.refreshAnyHasChangedState();
		                                RootEditor.refreshModifiedAppearance();
		                            }
		                        }
		                        break;

		                    // Unlike the inspect-region rectangle editor, this one allows corner
		                    // markers.
		                    case PD_RegionType.ePD_RegionType_Rectangle:
		                        {
		                            using (FormRegion_RectangleEditor regionDialog = new FormRegion_RectangleEditor())
		                            {
		                                string title = string.Format("Part Location Region : Edit Rectangle");

		                                regionDialog.FormTitle = title;
		                                regionDialog.ImageSize = _CameraDimensions_pix;
		                                regionDialog.ImageFilename = seedFile;
		                                regionDialog.ImageViewOnly = false;
		                                regionDialog.AllowRegionMovement = false;
		                                regionDialog.AllowCornerMarkers = true;
		                                regionDialog.DisplayImage = bitmap;
		                                regionDialog.RectangleTopLeftX = _PatternRectangle_TopLeftX._Value;
		                                regionDialog.RectangleTopLeftY = _PatternRectangle_TopLeftY._Value;
		                                regionDialog.RectangleWidth = _PatternRectangle_Width._Value;
		                                regionDialog.RectangleHeight = _PatternRectangle_Height._Value;

                                        dr = regionDialog.ShowDialog();
		                                bitmap.Dispose();

		                                if ((dr == DialogResult.OK) || (dr == DialogResult.Yes))
		                                {
		                                    _PatternRectangle_TopLeftX._Value = regionDialog.RectangleTopLeftX;
		                                    _PatternRectangle_TopLeftY._Value = regionDialog.RectangleTopLeftY;
		                                    _PatternRectangle_Width._Value = regionDialog.RectangleWidth;
		                                    _PatternRectangle_Height._Value = regionDialog.RectangleHeight;
		                                    TransmitSetup_Edit();
		                                    RootEditor.requestReRunInspections();
		                                    RootEditor.refreshAnyHasChangedState();
		                                    RootEditor.refreshModifiedAppearance();
		                                }
		                            }
		                            break;
		                        }
		                }
		            }
		        }
		        else
		        {
		            PMessageBox.Show(Msg.S(Str.Please_make_sure_that_you_have_selected_a_valid_seed_image_.TemplateRegistration), Msg.F("Can't edit Pattern Region"), MessageBoxIcon.Hand);
		        }
			}
			catch (System.Exception e)
			{
				if (DefaultExceptionHandler.Handle(e)) throw;
			}
		}

		/// <summary>
		/// Same flow as the pattern editor, applied to the inspect-region fields on the same seed
		/// image. The rectangle editor here runs without corner markers.
		/// </summary>
		private void Event_EditInspectionRegion_Clicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
		{
		    try
		    {
                bool showErrorDialogs = false;
                if (IsSeedValid(showErrorDialogs))
		        {
		            string seedFile = _PatternSeedSelectionList._SeedSelectionList._SelectedItem;
		            if (seedFile != null)
		            {
		                string fileLocation = Path.Combine(m_rootFolder, seedFile);
		                Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(fileLocation)));
		                int width = bitmap.Width;
		                int height = bitmap.Height;
		                switch (_InspectionRegionType._RegionType)
		                {
		                    case PD_RegionType.ePD_RegionType_Circle:
		                        {
                                    DialogResult dr = DialogResult.Cancel;
		                            using (FormRegion_CircleEditor regionDialog = new FormRegion_CircleEditor())
		                            {
		                                string title = string.Format("Inspection Region : Edit Circle");

		                                regionDialog.FormTitle = title;
		                                regionDialog.ImageSize = _CameraDimensions_pix;
		                                regionDialog.ImageFilename = seedFile;
		                                regionDialog.ImageViewOnly = false;
		                                regionDialog.AllowRegionMovement = false;
		                                regionDialog.DisplayImage = bitmap;
		                                regionDialog.IsRingRegion = _InspectionCircle_IsRing._IsRing;
		                                regionDialog.CircleCenterX = _InspectionCircle_CenterX._Value;
		                                regionDialog.CircleCenterY = _InspectionCircle_CenterY._Value;
		                                regionDialog.CircleRadius = _InspectionCircle_Radius._Value;
		                                regionDialog.CircleInnerRadius = _InspectionCircle_InnerRadius._Value;

                                        dr = regionDialog.ShowDialog();
		                                bitmap.Dispose();

		                                if ((dr == DialogResult.OK) || (dr == DialogResult.Yes))
		                                {
		                                    _InspectionCircle_CenterX._Value = regionDialog.CircleCenterX;
		                                    _InspectionCircle_CenterY._Value = regionDialog.CircleCenterY;
		                                    _InspectionCircle_Radius._Value = regionDialog.CircleRadius;
		                                    _InspectionCircle_IsRing._IsRing = regionDialog.IsRingRegion;
		                                    _InspectionCircle_InnerRadius._Value = regionDialog.CircleInnerRadius;
		                                    TransmitSetup_Edit();
		                                    RootEditor.requestReRunInspections();
		                                    RootEditor.refreshAnyHasChangedState();
		                                    RootEditor.refreshModifiedAppearance();
		                                }
		                            }
		                        }
		                        break;

		                    case PD_RegionType.ePD_RegionType_Rectangle:
		                        {
		                            using (FormRegion_RectangleEditor regionDialog = new FormRegion_RectangleEditor())
		                            {
		                                string title = string.Format("Inspection Region : Edit Rectangle");

		                                regionDialog.FormTitle = title;
		                                regionDialog.ImageSize = _CameraDimensions_pix;
		                                regionDialog.ImageFilename = seedFile;
		                                regionDialog.ImageViewOnly = false;
	                                    regionDialog.AllowRegionMovement = false;
		                                regionDialog.AllowCornerMarkers = false;
		                                regionDialog.DisplayImage = bitmap;
		                                regionDialog.RectangleTopLeftX = _InspectionRectangle_TopLeftX._Value;
		                                regionDialog.RectangleTopLeftY = _InspectionRectangle_TopLeftY._Value;
		                                regionDialog.RectangleWidth = _InspectionRectangle_Width._Value;
		                                regionDialog.RectangleHeight = _InspectionRectangle_Height._Value;

                                        DialogResult dr = regionDialog.ShowDialog();
		                                bitmap.Dispose();

		                                if ((dr == DialogResult.OK) || (dr == DialogResult.Yes))
		                                {
		                                    _InspectionRectangle_TopLeftX._Value = regionDialog.RectangleTopLeftX;
		                                    _InspectionRectangle_TopLeftY._Value = regionDialog.RectangleTopLeftY;
		                                    _InspectionRectangle_Width._Value = regionDialog.RectangleWidth;
		                                    _InspectionRectangle_Height._Value = regionDialog.RectangleHeight;
		                                    TransmitSetup_Edit();
		                                    RootEditor.requestReRunInspections();
		                                    RootEditor.refreshAnyHasChangedState();
		                                    RootEditor.refreshModifiedAppearance();
		                                }
                                    }
		                        }
		                        break;
		                }
		            }
		        }
		        else
		        {
		            PMessageBox.Show(Msg.S(Str.Please_make_sure_that_you_have_selected_a_valid_seed_image_.TemplateRegistration), Msg.F("Can't edit Inspection Region"), MessageBoxIcon.Hand);
		        }
			}
			catch (System.Exception e)
			{
				if (DefaultExceptionHandler.Handle(e)) throw;
			}
		}

		/// <summary>
		/// Shows HPD_Mean.BMP from the per-inspection folder in a view-only dialog sized to the
		/// bitmap itself rather than to the camera. When the file is missing, a message asks for a
		/// learn instead.
		/// </summary>
		private void Event_ShowTemplateMeanClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
		{
		    try
		    {
		        const string learnMeanFile = "HPD_Mean.BMP";
		        string displayMeanFileLocation = Path.Combine(m_inspectionFolder, learnMeanFile);

		        if (File.Exists(displayMeanFileLocation))
		        {
		            Bitmap bitmap = new Bitmap(displayMeanFileLocation);
		            int width = bitmap.Width;
		            int height = bitmap.Height;
		            using (FormRegion_CircleEditor regionDialog = new FormRegion_CircleEditor())
		            {
		                string title = String.Format("Viewing Mean Template : {0}", learnMeanFile);

		                regionDialog.FormTitle = title;
		                regionDialog.ImageSize = new Size(width, height);
		                regionDialog.ImageFilename = learnMeanFile;
		                regionDialog.ImageViewOnly = true;
		                regionDialog.AllowRegionMovement = false;
		                regionDialog.DisplayImage = bitmap;
		                regionDialog.IsRingRegion = false;
		                regionDialog.CircleCenterX = 100;
		                regionDialog.CircleCenterY = 100;
		                regionDialog.CircleRadius = 35;
		                regionDialog.CircleInnerRadius = 0;

		                DialogResult dr = regionDialog.ShowDialog();
		                bitmap.Dispose();
		            }
		        }
		        else
		        {
		            PMessageBox.Show(Msg.S("The Mean Template does not exist.  Make sure you have done a learn"), Msg.F("Mean Template Does Not Exist"), MessageBoxIcon.Hand);
		        }
			}
			catch (System.Exception e)
			{
				if (DefaultExceptionHandler.Handle(e)) throw;
			}
		}

		/// <summary>
		/// Same as the mean view, for HPD_STD.BMP in the per-inspection folder.
		/// </summary>
		private void Event_ShowTemplateDeviationClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
		{
		    try
		    {
		        const string learnDeviationFile = "HPD_STD.BMP";
		        string displayDeviationFileLocation = Path.Combine(m_inspectionFolder, learnDeviationFile);

		        if (File.Exists(displayDeviationFileLocation))
		        {
		            Bitmap bitmap = new Bitmap(displayDeviationFileLocation);
		            int width = bitmap.Width;
		            int height = bitmap.Height;
		            using (FormRegion_CircleEditor regionDialog = new FormRegion_CircleEditor())
		            {
		                string title = String.Format("Viewing Deviation Template : {0}", learnDeviationFile);

		                regionDialog.FormTitle = title;
		                regionDialog.ImageSize = new Size(width, height);
		                regionDialog.ImageFilename = learnDeviationFile;
		                regionDialog.ImageViewOnly = true;
		                regionDialog.AllowRegionMovement = false;
		                regionDialog.DisplayImage = bitmap;
		                regionDialog.IsRingRegion = false;
		                regionDialog.CircleCenterX = 100;
		                regionDialog.CircleCenterY = 100;
		                regionDialog.CircleRadius = 35;
		                regionDialog.CircleInnerRadius = 0;

		                DialogResult dr = regionDialog.ShowDialog();
		                bitmap.Dispose();
		            }
		        }
		        else
		        {
		            PMessageBox.Show(Msg.S("The Deviation Template does not exist.  Make sure you have done a learn"), Msg.F("Deviation Template Does Not Exist"), MessageBoxIcon.Hand);
		        }
			}
			catch (System.Exception e)
			{
				if (DefaultExceptionHandler.Handle(e)) throw;
			}
		}
        /// <summary>
        /// Same view for Diag_ImageDifference.BMP in the per-inspection folder. Its missing-file
        /// message does not mention a learn.
        /// </summary>
        private void Event_ShowImageDifferenceClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
	    {
		    try
		    {
		        const string learnDifferenceFile = "Diag_ImageDifference.BMP";
		        string displayDifferenceFileLocation = Path.Combine(m_inspectionFolder, learnDifferenceFile);

		        if (File.Exists(displayDifferenceFileLocation))
		        {
		            Bitmap bitmap = new Bitmap(displayDifferenceFileLocation);
		            int width = bitmap.Width;
		            int height = bitmap.Height;
		            using (FormRegion_CircleEditor regionDialog = new FormRegion_CircleEditor())
		            {
		                string title = String.Format("Viewing Current Image Difference");

		                regionDialog.FormTitle = title;
		                regionDialog.ImageSize = new Size(width, height);
		                regionDialog.ImageFilename = learnDifferenceFile;
		                regionDialog.ImageViewOnly = true;
		                regionDialog.AllowRegionMovement = false;
		                regionDialog.DisplayImage = bitmap;
		                regionDialog.IsRingRegion = false;
		                regionDialog.CircleCenterX = 100;
		                regionDialog.CircleCenterY = 100;
		                regionDialog.CircleRadius = 35;
		                regionDialog.CircleInnerRadius = 0;

		                DialogResult dr = regionDialog.ShowDialog();
		                bitmap.Dispose();
		            }
		        }
		        else
		        {
		            PMessageBox.Show(Msg.S("The Image Difference file does not exist."), Msg.F("Image Difference Does Not Exist"), MessageBoxIcon.Hand);
		        }
			}
			catch (System.Exception e)
			{
				if (DefaultExceptionHandler.Handle(e)) throw;
			}
		}

		/// <summary>
		/// Checks with dialogs on, so a missing or wrongly sized seed explains itself. A valid seed
		/// opens in a view-only dialog, and an invalid one shows only those messages.
		/// </summary>
		private void Event_ViewTemplateSeed_Clicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
		{
		    try
		    {
                bool showErrorDialogs = true;
                if (IsSeedValid(showErrorDialogs))
		        {
		            string seedFile = _PatternSeedSelectionList._SeedSelectionList._SelectedItem;
		            if (seedFile != null)
		            {
		                string fileLocation = Path.Combine(m_rootFolder, seedFile);
		                Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(fileLocation)));
		                int width = bitmap.Width;
		                int height = bitmap.Height;
		                using (FormRegion_CircleEditor regionDialog = new FormRegion_CircleEditor())
		                {
		                    string title = String.Format("Viewing Seed : {0}", seedFile);

		                    regionDialog.FormTitle = title;
		                    regionDialog.ImageSize = _CameraDimensions_pix;
		                    regionDialog.ImageFilename = seedFile;
		                    regionDialog.ImageViewOnly = true;
		                    regionDialog.AllowRegionMovement = false;
		                    regionDialog.DisplayImage = bitmap;
		                    regionDialog.IsRingRegion = false;
		                    regionDialog.CircleCenterX = 100;
		                    regionDialog.CircleCenterY = 100;
		                    regionDialog.CircleRadius = 35;
		                    regionDialog.CircleInnerRadius = 0;

		                    DialogResult dr = regionDialog.ShowDialog();
		                    bitmap.Dispose();
		                }
		            }
		        }
			}
			catch (System.Exception e)
			{
				if (DefaultExceptionHandler.Handle(e)) throw;
			}
		}

		/// <summary>
		/// Returns false outside an editor session, without any message. A seed is valid when the
		/// selected file exists in the part-program folder and its pixel size equals the camera
		/// size; a 1024 x 768 seed fails on a 1280 x 1024 camera. The flag only decides whether a
		/// reason dialog is shown.
		/// </summary>
		private bool IsSeedValid(bool showErrorDialog)
		{
		    bool isValid = false;
		    // only validate this during an editor session.
		    if (RootEditor.isEditorActive())
		    {
                string seedFile = _PatternSeedSelectionList._SeedSelectionList._SelectedItem;
                string fileLocation = (seedFile == null) ? "" : Path.Combine(m_rootFolder, seedFile);

                // With no selection the path is empty, and File.Exists returns false for an empty
                // path, so this falls to the missing-file branch.
                if (File.Exists(fileLocation))
                {
                    // validate that the dimensions of the image match that of the current inspection sensor configuration
				    isValid = true;

                    // Read whole through the file functions (GDI+ opens none of the station's paths, written with backslashes), so the seed file is not left open.
                    using (Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(fileLocation))))
                    {
				        if (bitmap.Width != _CameraDimensions_pix.Width || bitmap.Height != _CameraDimensions_pix.Height)
				        {
				            isValid = false;
                            if (showErrorDialog)
                            {
                                string message = String.Format("The image size ({0} x {1}) does not match the expected size ({2} x {3}.", bitmap.Width, bitmap.Height, _CameraDimensions_pix.Width, _CameraDimensions_pix.Height);
                                RecursiveMsgList msg = new RecursiveMsgList();
                                msg.Add(Msg.F(Str.R0.Dflt, (Name)fileLocation));
                                msg.Add(SpacingMsg.NewLine);
                                msg.Add(SpacingMsg.NewLine);
                                msg.Add(Msg.S(message));
                                msg.Add(SpacingMsg.NewLine);
                                msg.Add(SpacingMsg.NewLine);
                                msg.Add(Msg.S(Str.Please_make_sure_that_you_have_selected_a_valid_seed_image_.TemplateRegistration));
                                PMessageBox.Show(msg, Msg.F("Wrong Image Size"), MessageBoxIcon.Hand);
                            }

                            showErrorDialog = false;
				        }
                    }
				    
				    return isValid;
                }
                else
                {
                    isValid = false;
                    if (showErrorDialog)
                    {
                        RecursiveMsgList msg = new RecursiveMsgList();
                        msg.Add(Msg.F(Str.R0.Dflt, (Name)fileLocation));
                        msg.Add(SpacingMsg.NewLine);
                        msg.Add(SpacingMsg.NewLine);
                        msg.Add(Msg.S(Str.The_file_does_not_exist_.Dflt));
                        msg.Add(SpacingMsg.NewLine);
                        msg.Add(SpacingMsg.NewLine);
                        msg.Add(Msg.S(Str.Please_make_sure_that_you_have_selected_a_valid_seed_image_.TemplateRegistration));
                        PMessageBox.Show(msg, Msg.F(Str.Edit_Feature_Region.TemplateRegistration), MessageBoxIcon.Hand);
                    }

                    showErrorDialog = false;
                }
		    }
			return isValid;
		}

		/// <summary>
		/// Scans the current folder for existing images and present them as seed selection data.
		/// </summary>
		private void PopulateAvailableSeeds()
		{
		    // Rebuilds the list from the *.bmp files directly in the part-program folder. Nothing
		    // changes when the folder path is empty or missing.
		    if (m_rootFolder == "")
		        return;

		    if (!Directory.Exists(m_rootFolder))
		        return;

            string searchPattern = "*.bmp";

		    // The selection is read before Clear empties the list. It is passed to SelectedSeedIs
		    // once the list holds the new file names.
		    var seed = _PatternSeedSelectionList._SeedSelectionList._SelectedItem;
		    _PatternSeedSelectionList._SeedSelectionList.Clear();

			if (!Directory.Exists(m_rootFolder))
			{
				_PatternSeedSelectionList._SeedSelectionList.Add(Str.Folder_does_not_exist_.Dflt.Format());
				_PatternSeedSelectionList._SeedSelectionList._SelectedIndex = 0;
				return;
			}

		    string[] files = DirectoryHelper.GetDirectoryFiles(m_rootFolder, searchPattern);

		    foreach (string file in files)
		    {
		        _PatternSeedSelectionList._SeedSelectionList.Add(Path.GetFileName(file));
		    }

		    // An index left past the end of the rebuilt list is reset to the first entry before
		    // the saved name is reapplied.
		    if (_PatternSeedSelectionList._SeedSelectionList._SelectedIndex >= _PatternSeedSelectionList._SeedSelectionList.Count)
		        _PatternSeedSelectionList._SeedSelectionList._SelectedIndex = 0;

            SelectedSeedIs(seed);
		}

		/// <summary>
		/// Try to set the selected seed file data to display the specified file name.
		/// </summary>
		/// <param name="SelectedSeed"></param>
		private void SelectedSeedIs(string SelectedSeed)
		{
			_PatternSeedSelectionList._SeedSelectionList.SelectByString(SelectedSeed);
		}
	#endregion
	
	#region IInspection

		protected override void verifyInitialization()
		{
			base.verifyInitialization();
		}
		
		protected override void ensureVerify()
		{
			verifyInitialization();
		}

		/// <summary>
		/// Once the base reports the Finalized state, callbacks are set up again; other states only
		/// return the base's response.
		/// </summary>
		public override SerializationResponse HandleSerializationState(SerializationHandler.State state, InspectionPartProgram ipp)
		{
			SerializationResponse response = base.HandleSerializationState(state, ipp);
			if (state == SerializationHandler.State.Finalized)
			{
				setupCallbacks();
			}
			return response;
		}

	#endregion

	#region Transmit_Specific

		/// <summary>
        /// Specifies how to extract the region for the vision system to inspect during this analysis.
		/// </summary>
		/// <returns>
        /// How to extract the region for the vision system to inspect during this analysis.
        /// <seealso cref="RegionExtraction"/>
		/// </returns>
        public override RegionExtraction GetRegionExtraction()
		{
			// Mask extraction is copied into RegionExtractMethod of every setup message built by
			// TransmitSetup_.
			return RegionExtraction.eRE_Mask;
		}

        /// <summary>
        /// Specifies the units in which to report the result of this inspection.
        /// </summary>
        /// <returns>
        /// The units in which this inspection reports its results.
        /// </returns>
        public override DistanceMeasureType GetMeasureType()
		{
			return DistanceMeasureType.eMT_addDistance;		//Defect-size is result.
		}
	
	    /// <summary>
	    /// Fills one HALCON_PatternDifferenceUpdate from the parameters and passes its address and
	    /// type to TransmitSetup_Final. The struct is a local, so that address is valid only during
	    /// the call. The message carries the defect limits and sensitivity, display flags,
	    /// reporting mode, offsets, seed and template folders, seed file name and both regions. It
	    /// always returns true.
	    /// </summary>
	    protected override bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
	    {

	        bool returnValue = true;

	        // for finer control,
	        // use the TransmitUpdateModifier instead of imbedding it here.
	        // please don't do any setup stuff here that exceeds 80 characters.
	        // Keep it as clean as possible.

	        HALCON_PatternDifferenceUpdate inspectionStatsParams = new HALCON_PatternDifferenceUpdate();
	        //Transmit Update
			inspectionStatsParams.BaseData.InspectionID = (int)_UniqueID;
			inspectionStatsParams.BaseData.Modifier = Modifier;
	        inspectionStatsParams.BaseData.InspectionType = InspectionTypeDef.INSPECTION_HALCON_PATTERN_DIFFERENCE;
	        inspectionStatsParams.Data.BaseParams = GetBaseParams();
			inspectionStatsParams.Data._DefectSizeError = _DefectSize._Reject;
			inspectionStatsParams.Data._DefectSizeWarning = _DefectSize._Warning;
            inspectionStatsParams.Data._DefectSensitivity_SD  = _DefectSensitivity_SD._Value;      
			inspectionStatsParams.Data._ShowOnlyFailingDefects = _ShowOnlyFailingDefects._ShowOnlyFailingDefects;
            inspectionStatsParams.Data._ShowDefectData = _ShowDefectData._ShowDefectData;
            inspectionStatsParams.Data._CircleDefects = _CircleDefects._CircleDefects;
            inspectionStatsParams.Data._ReportingMode = _ReportingMode._ReportingMode;
		    inspectionStatsParams.Data._PatternCenterOffsetX = _PatternCenterOffsetX._Value;
            inspectionStatsParams.Data._PatternCenterOffsetY = _PatternCenterOffsetY._Value;
            inspectionStatsParams.Data._OrientOffsetAngle = _OrientOffsetAngle._Value; 

	        IDInfo idinfo = new IDInfo();
	        idinfo._PPID = InspectionManager.Instance()._CurrentPartProgramID;
	        idinfo._InspectionID = this._UniqueID;

            // Same seed-name rule as CheckForSetupProblems, with an added guard for a missing
            // selection list.
            string selectedItem = _PatternSeedSelectionList._SeedSelectionList != null ? _PatternSeedSelectionList._SeedSelectionList._SelectedItem : null;
            if ((selectedItem != null) && (_SeedID == 0))
            {
                idinfo._BareName = Path.GetFileNameWithoutExtension(selectedItem);
            }
            unsafe
            {
                // The folder and name strings go into fixed buffers of the message, each with 256
                // given as its capacity.
                RemoteClassBase.CopyStringToFixedArray(this.m_rootFolder, inspectionStatsParams.Data._SeedFolder, 256);
		        RemoteClassBase.CopyStringToFixedArray(m_inspectionFolder, inspectionStatsParams.Data._TemplateFolder, 256);
            }
            string name = GetSeedName(idinfo);
            name += ".bmp";
            unsafe
            {
                RemoteClassBase.CopyStringToFixedArray(name, inspectionStatsParams.Data._SeedName, 256);
            }
			inspectionStatsParams.Data._PatternRegionType = _PatternRegionType._RegionType;
		    // Region parameters are floats and are truncated to ints here, so a radius of 99.9 is
		    // sent as 99.
		    inspectionStatsParams.Data._PatternCircle._CenterX = (int)_PatternCircle_CenterX._Value;
		    inspectionStatsParams.Data._PatternCircle._CenterY = (int)_PatternCircle_CenterY._Value;
		    inspectionStatsParams.Data._PatternCircle._Radius = (int)_PatternCircle_Radius._Value;
		    inspectionStatsParams.Data._PatternCircle._IsRingRegion = _PatternCircle_IsRing._IsRing;
		    inspectionStatsParams.Data._PatternCircle._InnerRadius = (int)_PatternCircle_InnerRadius._Value;
		    inspectionStatsParams.Data._PatternRectangle._TopLeftX = (int)_PatternRectangle_TopLeftX._Value;
		    inspectionStatsParams.Data._PatternRectangle._TopLeftY = (int)_PatternRectangle_TopLeftY._Value;
		    inspectionStatsParams.Data._PatternRectangle._Width = (int)_PatternRectangle_Width._Value;
		    inspectionStatsParams.Data._PatternRectangle._Height = (int)_PatternRectangle_Height._Value;
		    inspectionStatsParams.Data._ShowPattern = _ShowPattern._ShowPattern;
			inspectionStatsParams.Data._InspectionRegionType = _InspectionRegionType._RegionType;
		    inspectionStatsParams.Data._InspectionCircle._CenterX = (int)_InspectionCircle_CenterX._Value;
		    inspectionStatsParams.Data._InspectionCircle._CenterY = (int)_InspectionCircle_CenterY._Value;
		    inspectionStatsParams.Data._InspectionCircle._Radius = (int)_InspectionCircle_Radius._Value;
		    inspectionStatsParams.Data._InspectionCircle._IsRingRegion = _InspectionCircle_IsRing._IsRing;
		    inspectionStatsParams.Data._InspectionCircle._InnerRadius = (int)_InspectionCircle_InnerRadius._Value;
		    inspectionStatsParams.Data._InspectionRectangle._TopLeftX = (int)_InspectionRectangle_TopLeftX._Value;
		    inspectionStatsParams.Data._InspectionRectangle._TopLeftY = (int)_InspectionRectangle_TopLeftY._Value;
		    inspectionStatsParams.Data._InspectionRectangle._Width = (int)_InspectionRectangle_Width._Value;
		    inspectionStatsParams.Data._InspectionRectangle._Height = (int)_InspectionRectangle_Height._Value;
		    inspectionStatsParams.Data._ShowInspectionRegion = _ShowInspectionROI._ShowInspectionROI;

		    //Transmit-preProcess-Data:--------------------------|
			inspectionStatsParams.Data.RegionExtractMethod = GetRegionExtraction();
			
            unsafe
            {
			    TransmitSetup_Final(sensorID, Modifier, new IntPtr(&inspectionStatsParams), inspectionStatsParams.GetType());
            }

            // Paint styles are sent only with the DoPaintinit modifier, after the setup message
            // itself.
            if (Modifier == InspectionMessageModifiers.DoPaintinit)
		        UpdatePaintStyles(this);
            return returnValue;                     
		}
        /// <summary>
        /// Starts from the base appearance for the camera size. It takes the found-center marker
        /// and the fixture style from that appearance and recolors the fixture. The region style is
        /// inherited, then given line width 10 and its own color, and the three status colors are
        /// converted with ToColorRef. The address of RoutingData, the first field, is what
        /// SetDisplayStyle receives.
        /// </summary>
        internal static unsafe void UpdatePaintStyles(InspectionBase inspPattern)
        {
            PaintStylesUpdate paintMessage = new PaintStylesUpdate();
            paintMessage.RoutingData = new InspectionTargetBaseData();
            paintMessage.RoutingData.Initialize(InspectionTargetBaseData.Types.Inspection, inspPattern._UniqueID.ID, -1, Marshal.SizeOf(paintMessage));

            var appearance = InspectionAppearance.GetBaseAppearance(inspPattern._CameraDimensions_pix);
            paintMessage.StyleData.BaseStyle = new StyleBase(Color.LightSlateGray, appearance.LineWidth);
            paintMessage.StyleData.CenterMarker = appearance.FoundCenter;
            paintMessage.StyleData.Alignment = appearance.Fixture;

            paintMessage.StyleData.Alignment.BaseStyle.SetColor(Color.FromArgb(255, 98, 255));
            paintMessage.StyleData.RegionStyle = LineStyle.InheritedStyle;
            paintMessage.StyleData.RegionStyle.BaseStyle.SetLineWidth(10);
            paintMessage.StyleData.RegionStyle.BaseStyle.SetColor(Color.FromArgb(0, 150, 150));
            paintMessage.StyleData.ColorGood = appearance.ColorGood.ToColorRef();
            paintMessage.StyleData.ColorWarning = appearance.ColorWarning.ToColorRef();
            paintMessage.StyleData.ColorError = appearance.ColorError.ToColorRef();
            RemoteClassLib.InspectionEditCommands.Instance().SetDisplayStyle(&paintMessage.RoutingData);
        }
	#endregion

    #region Interpret_Results

        /// <summary>
        /// Only the defect-size parameter has an axis title; any other selection gives an empty
        /// title.
        /// </summary>
        public override string GetYAxisTitle()
        {
            string retVal;
            switch (m_selectedParam)
            {
                case RetroParam.DefectSize:
                    retVal = GetRetroValueName(this.m_selectedParam);
                    break;
                default:
                    retVal = "";
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Maps a mouse position in the results window to a retro-spec index. It counts the
        /// parameters with a recorded line, and the line test runs only when that count exceeds
        /// one; the test accepts the recorded line or the line after it. An index equal to the
        /// current selection becomes -1, so -1 means nothing new was hit.
        /// </summary>
        public int GetSelectableRetroSpecParameterIndexInResultsWindowAt(RichTextBox ResultWindow, int XPos, int YPos)
        {
            int retroSpecParamIndex = -1;
            int count = 0;
            if (this.m_retro_DefectSize >= 0)
            {
                ++count;
            }
            if (count > 1)
            {
                // This inspection has multiple settings that can be viewed in trending windows on the 
                // Inspection Results display.

                // Determine the line of text under the mouse in the results display window.
                int lineNumber = ResultWindow.GetLineFromCharIndex(ResultWindow.GetCharIndexFromPosition(new Point(XPos, YPos)));

                // Check to see if the line under the mouse is one of the selectable lines.
                if ((lineNumber >= 0) && (this.m_retro_DefectSize >= 0) && (this.m_retro_DefectSize <= lineNumber) && (lineNumber <= (this.m_retro_DefectSize + 1)))
                {
                    retroSpecParamIndex = 1;
                }
            }
            if (retroSpecParamIndex == (int)m_selectedParam)
            {
                // Issue #992: If the use clicks the parameter that is currently selected, don't
                // treat it as if they clicked a new parameter.

                retroSpecParamIndex = -1;
            }

            return retroSpecParamIndex;
        }

        /// <summary>
        /// On -1 the results window is shown enlarged. Any other index is returned to the caller as
        /// the newly selected parameter.
        /// </summary>
        public override int Event_ResultMouseClick(RichTextBox ResultWindow, int XPos, int YPos)
        {
            int retroSpecParamIndex = GetSelectableRetroSpecParameterIndexInResultsWindowAt(ResultWindow, XPos, YPos);

            if (retroSpecParamIndex == -1)
            {
                // Issue #1733: If the user clicked on an entirely unselectable line of text,
                // show the results window enlarged.
                _ResultsDisplay.ShowEnlargedResultsWindow(ResultWindow);
            }

            return retroSpecParamIndex;
        }

        protected override string GetRetroDisplayString(IInspectionResultsBase result)
        {
	        return "";
        }

        /// <summary>
        /// Uses the same hit test as a click, so the cursor changes exactly where a click would
        /// select something.
        /// </summary>
        public override Cursor SuggestCursorInResultsWindowAt(RichTextBox ResultWindow, int XPos, int YPos)
        {
            int retroSpecParamIndex = GetSelectableRetroSpecParameterIndexInResultsWindowAt(ResultWindow, XPos, YPos);
            return SuggestCursorInResultsWindowFor(retroSpecParamIndex);
        }

        private void AddNameValueLine(string sName, string sNumericValue, string sUnits, RichTextBox rtb, TableMsg msg, Color color)
        {
            m_resultsFormatter.AddNameValueLine(sName, sNumericValue, sUnits, rtb, msg, color);
        }

        private void AddLine(string sLine, RichTextBox rtb, TableMsg msg, Color color)
        {
            m_resultsFormatter.AddLine(sLine, rtb, msg, color);
        }

        /// <summary>
        /// Prints one result into the RichTextBox and, through AddLine, into the results table. A
        /// result with the unsupported flag prints two lines and stops. A result with every failure
        /// bit set prints only the code descriptions. Any other result is treated as success or
        /// warning and prints the centers, angle, confidence and defect values.
        /// </summary>
        protected override void ShowSpecificResults(InspectionResultsPackage results, RichTextBox ResultWindow)
        {
            var modeShowing = _ResultsDisplay.ResultsShown;
            TableMsg table = _ResultsDisplay.ResultsTable;

            string nameValue = "";
            Color lineColor;
            Indent indent = new Indent(4);
            var indentDetails = indent.ChildIndent;
            HALCON_PatternDifferenceResults result = (HALCON_PatternDifferenceResults)results.ThisResult;
            PD_ReportMode mode = _ReportingMode._ReportingMode;

            // Has the result codes.
            if ((result.InspectionStatus & PatternDifferenceResultCodes.PD_ALGORITHM_AND_PRODUCT_LEVEL_NOT_SUPPORTED) == PatternDifferenceResultCodes.PD_ALGORITHM_AND_PRODUCT_LEVEL_NOT_SUPPORTED)
            {
                // The unsupported-algorithm case ends the output after its two lines, so no center
                // or defect value is printed.
                AddLine("\n", ResultWindow, table, ResultWindow.ForeColor);
                nameValue = TextHelper.Format("`Algorithm not supported.");
                AddLine(nameValue, ResultWindow, table, Color.Firebrick);
                nameValue = TextHelper.Format("`Missing Authorization Dongle.");
                AddLine(nameValue, ResultWindow, table, Color.Firebrick);
                return;
            }

            // Has the result codes.
            if ((result.InspectionStatus & PatternDifferenceResultCodes.PatternFailureMask) == PatternDifferenceResultCodes.PatternFailureMask)
            {
                // Every bit of PatternFailureMask must be set for this branch. A code with only
                // some of those bits set falls through to the success-or-warning branch.
                List<RemoteClassLib.InspectionResultCodeInterpreter.Description> descriptions = InspectionResultCodeInterpreter.GetResultDescriptions(InspectionTypeDef.INSPECTION_HALCON_PATTERN_DIFFERENCE, (int)result.InspectionStatus);
                ShowResultsDetails(descriptions, ResultWindow, table, indent);
            }

            else // Success or Warning
            {
                // Reset before printing, so a click test during this pass sees no stale line.
                m_retro_DefectSize = -1;

                //=============================== print analysis for RENORMALIZATION option
                string sUnits = TextHelper.Space;
                TableMsg msg = new TableMsg("values");


                MsgAppearance valueAppearance = new MsgAppearance() { Alignment = ContentAlignment.TopRight };
                MsgAppearance centeredAppearance = new MsgAppearance() { Alignment = ContentAlignment.TopCenter };

                SetResultsColor_Normal(ResultWindow);
                lineColor = Color.DarkCyan;

                // The previous center comes first, in dark cyan, with up to five decimals.
                nameValue = TextHelper.Format(Str.Previous_Center_eq_R0_R1_.Dflt, Formatted.Number(result.PreviousCenterX, "#0.#####"), Formatted.Number(result.PreviousCenterY, "#0.#####"));
                AddLine(nameValue, ResultWindow, table, lineColor);

                // The current center and angle turn red unless the status is exactly PD_SUCCESS,
                // so any warning bit colors them.
                if (result.InspectionStatus == PatternDifferenceResultCodes.PD_SUCCESS)
                {
                    SetResultsColor_Normal(ResultWindow);
                    lineColor = ResultWindow.SelectionColor;
                }
                else
                {
                    lineColor = Color.Red;
                }

                nameValue = TextHelper.Format(Str.Center_eq_R0_R1_.Dflt, Formatted.Number(result.CenterX, "#0.#####"), Formatted.Number(result.CenterY, "#0.#####"));
                AddLine(nameValue, ResultWindow, table, lineColor);

                nameValue = TextHelper.Format(Str.Orientation_Angle_eq_R0_degree_.Dflt, (Literal)Number.Format(result.OrientationAngle, "#0.##"));
                AddLine(nameValue, ResultWindow, table, lineColor);

                SetResultsColor_Normal(ResultWindow);

				nameValue = TextHelper.Format("`Part Location Confidence: {0}", Formatted.Number(result.PatternStrength, "#0.####"));
				ResultWindow.SelectionColor = ResultWindow.ForeColor;
				ResultWindow.AppendText(nameValue);
				AddLine("\n", ResultWindow, table, ResultWindow.ForeColor);


                //=============================== print analysis for UNDEFORM option
                SetResultsColor_Normal(ResultWindow);
                // The line index is recorded before the label is appended, so it is the line that
                // holds both the defect-size label and its value.
                m_retro_DefectSize = ResultWindow.GetLineFromCharIndex(ResultWindow.SelectionStart);
                nameValue = GetRetroValueName(RetroParam.DefectSize).AppendColon();
                ResultWindow.SelectionColor = ResultWindow.ForeColor;
                ResultWindow.AppendText(nameValue);
                // With an error limit of 20 and a warning limit of 15: a size of 22 is firebrick;
                // 17 is goldenrod if warnings are enabled, otherwise green; 20 itself is not above
                // the error limit. The defects-found count below uses the same color.
                if (result.DefectSize > result.DefectSizeError)
                {
                    lineColor = Color.Firebrick;
                }
                else
                {
                    if (Misc.Intellispec.WarningsOption._Enabled && (result.DefectSize > result.DefectSizeWarning))
                        lineColor = Color.Goldenrod;
                    else
                        lineColor = Color.ForestGreen;
                }
                nameValue = GetRetroValueText(RetroParam.DefectSize, result);
                AddLine(nameValue, ResultWindow, table, lineColor);

                nameValue = TextHelper.Format("`Defects Found: ");
                ResultWindow.SelectionColor = ResultWindow.ForeColor;
                ResultWindow.AppendText(nameValue);

                nameValue = TextHelper.Format("{0}", result.DefectsFound);
                AddLine(nameValue, ResultWindow, table, lineColor);
                AddLine("\n", ResultWindow, table, ResultWindow.ForeColor);

                // Reaching here with a status other than PD_SUCCESS means warning bits were set;
                // their descriptions follow the values.
                if (result.InspectionStatus != PatternDifferenceResultCodes.PD_SUCCESS)
                {
                    List<RemoteClassLib.InspectionResultCodeInterpreter.Description> descriptions = InspectionResultCodeInterpreter.GetResultDescriptions(InspectionTypeDef.INSPECTION_HALCON_PATTERN_DIFFERENCE, (int)result.InspectionStatus);
                    ShowResultsDetails(descriptions, ResultWindow, table, indent);
                }
            }

        }

        /// <summary>
        /// The argument is not read. The method always returns the translated "Defect Size in
        /// pixels".
        /// </summary>
        private static string GetRetroValueName(RetroParam ParamToShow)
		{
		    Msg name;

            name = Msg.F("`Defect Size in pixels");
		    return name.ToTranslatedString();
		}

		protected override string GetRetroValueName()
		{
		    return "";
		}

		/// <summary>
		/// Gives the value and the error limit, each with up to two decimals, separated by two
		/// spaces, with the limit passed through SurroundWith_Parens. Sizes 12.5 and 20 give
		/// "12.5", two spaces, then the wrapped "20". A parameter other than defect size leaves
		/// both parts empty.
		/// </summary>
		private static string GetRetroValueText(RetroParam ParamToShow, HALCON_PatternDifferenceResults Result)
		{
			string sDisplay = "";
			string sDisplayError = "";

			switch (ParamToShow)
			{
				case RetroParam.DefectSize:
                    sDisplay = Number.Format(Result.DefectSize, "#0.##");
                    sDisplayError = Number.Format(Result.DefectSizeError, "#0.##");
					break;
			}

			sDisplay = sDisplay + TextHelper.Spaces(2) + TextHelper.SurroundWith_Parens(sDisplayError);
			return sDisplay;
		}

		protected override string GetRetroValueString(IInspectionResultsBase thisResult)
		{
		    return "";
		}

		/// <summary>
		/// ID 1 matches RetroParam.DefectSize, so the provider ID and the results-window index
		/// refer to the same parameter.
		/// </summary>
		protected override void AssignRetroSpecIDs()
		{
			((IRetroSpecProvider)_DefectSize._DefectSize).RetroSpecProviderID = 1;
		}

	#endregion
		
		#region ICopyable<HALCON_PatternDifference> Members

		/// <summary>
		/// Both copy entry points run the copy constructor; the non-generic one forwards to the
		/// generic one.
		/// </summary>
		HALCON_PatternDifference ICopyable<HALCON_PatternDifference>.getCopy()
		{
			return new HALCON_PatternDifference(this);
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<HALCON_PatternDifference>)this).getCopy();
		}

		#endregion

    #region IView Members

        public void Update(object sender)
        {
        }

    #endregion
		
			
    #region Disposers
        private bool disposed;

	    protected virtual void Dispose(bool disposing)
	    {
	        if (!disposed)
	        {
	            disposed = true;
	        }
	    } // Dispose

	    public void Dispose()
	    {
        // free memory off the managed heap 
        Dispose(true);
        // don't run finalizers 
        System.GC.SuppressFinalize(this);
	    } // Dispose

	    ~HALCON_PatternDifference()
	    {	// If disposed == false, and resources have not
		    // already been freed via call to Dispose. 
		    Dispose(false);
        } // ~HALCON_PatternDifference()


	#endregion


        /// <summary>
        /// Inputs for building a seed name. GetSeedName reads only _BareName. ToString joins the
        /// part program, inspection and seed IDs with commas and appends the bare name in
        /// parentheses, or "null" when it is unset.
        /// </summary>
        public class IDInfo
        {
            public PartProgramID _PPID;
            public InspectionID _InspectionID;
            public int _SeedID;
            public string _BareName;

            public override string ToString()
            {
                return _PPID + "," + _InspectionID + "," + _SeedID + "(" + (_BareName ?? "null") + ")";
            }
        }
	} // HALCON_PatternDifference
} // InspectionManagerLib.Registrations
