using InspectionManagerLib;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// Checkbox parameter: true to show the visible pattern match prior to measurement
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), new[] { typeof(InspectionBase) })]
    [PSerializableIfContainedBy(typeof(PARGroup), new[] { typeof(InspectionBase) })]
    public class PAR_ShowPatternMatch : PARAtomSimpleValue<PARCOMPANION_ShowPatternMatch, bool>
    {
        // Plain equality is enough for a bool value.
        protected override bool ValueEquals(bool rhs)
        {
            return (this._Value == rhs);
        }

        /// <summary>
        /// Checkbox: true to show the visible pattern match prior to measurement
        /// </summary>
        [PSerializable()]
        [PSerializedAs(@"ShowPatternMatch")]
        [System.ComponentModel.Category("@Inspection Setup")]
        public bool _ShowPatternMatch
        {
            get { return _Value; }
            set { _Value = value; }
        }

        // Pattern match display is off by default.
        public PAR_ShowPatternMatch()
        {
            _Value = false;
        }

        public PAR_ShowPatternMatch(PAR_ShowPatternMatch src)
            : base(src)
        {
        }

        static PAR_ShowPatternMatch()
        {
            initStatic(typeof(PAR_ShowPatternMatch));
        }


    }

    /// <summary>
	/// Parameter representing <see cref="AmbientAnalysisMode"/>.
	/// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), new[] { typeof(InspectionManagerLib.Algorithms.Ambient),
        typeof(InspectionManagerLib.Algorithms.FillHeight)})]

    [ContainmentInheritable(typeof(InspectionManagerLib.Algorithms.Ambient), new[] { typeof(InspectionManagerLib.Algorithms.FillHeight) })]

    public class PAR_AmbientAnalysisMode : PARAtomSimpleValue<PARCOMPANION_AmbientAnalysisMode, AmbientAnalysisMode>
    {
        #region Public Properties

        /// <summary>
        /// The <see cref="AmbientAnalysisMode"/> to pass to the machine.
        /// </summary>
        [System.ComponentModel.Category("@Inspection Setup")]
        [PSerializedAs("AmbientAnalysisMode")]
        [PSerializable]
        public AmbientAnalysisMode _AmbientAnalysisMode
        {
            get { return _Value; }
            set { _Value = value; }
        }

        #endregion Public Properties

        public PAR_AmbientAnalysisMode()
        {
            // New instances default to the None criteria.
            _Value = AmbientAnalysisMode.EMissingBlobLocationCriteria_None;
        }
        
        /// <summary>
        /// POD constructor
        /// </summary>
        public PAR_AmbientAnalysisMode(PAR_AmbientAnalysisMode src)
            : base(src)
        {
        }

        static PAR_AmbientAnalysisMode()
        {
            initStatic(typeof(PAR_AmbientAnalysisMode));
        }

        protected override bool ValueEquals(AmbientAnalysisMode rhs)
        {
            return (_Value == rhs);
        }
    }

    /// <summary>
	/// Parameter representing <see cref="DimensionUnits"/>.
	/// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), new[] { typeof(InspectionManagerLib.Algorithms.RetroSpecContrast),
        typeof(InspectionManagerLib.Algorithms.MeasurementAlgorithmBase)})]

    [ContainmentInheritable(typeof(InspectionManagerLib.Algorithms.RetroSpecContrast), new[] { typeof(InspectionManagerLib.Algorithms.MeasurementAlgorithmBase) })]
    public class PAR_CalibrationUnit : PARAtomSimpleValue<PARCOMPANION_CalibrationUnit, DimensionUnits>
    {
        protected override bool ValueEquals(DimensionUnits rhs)
        {
            return (_Value == rhs);
        }

        #region Public Properties

        /// <summary>
        /// The <see cref="DimensionUnits"/> to pass to the machine.
        /// </summary>
        [PSerializable]
        [System.ComponentModel.Category("@Inspection Setup")]
        [PSerializedAs("CalibrationUnit")]
        public DimensionUnits _CalibrationUnit
        {
            get { return _Value; }
            set { _Value = value; }
        }

        #endregion Public Properties

        public PAR_CalibrationUnit()
        {
            // New instances default to mils.
            _Value = DimensionUnits.DistanceUnits_Mils;
        }

        public PAR_CalibrationUnit(PAR_CalibrationUnit src)
            : base(src)
        {
        }

        static PAR_CalibrationUnit()
        {
            initStatic(typeof(PAR_CalibrationUnit));
        }
    }

    /// <summary>
    /// Group container for edge search related parameters
    /// </summary>
    [ContainmentInheritable(typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), new[] { typeof(InspectionBase) })]
    public class PARGROUP_EdgeSearch : PARGroup
    {
        /// <summary>
        /// Enum parameter: The primary direction from which the search is being made
        /// </summary>
        /// <remarks>
        /// examples:( vertical spacing: implies both leading and trailing edges 
        /// share same vertical value)
        /// (Horizontal spacing implies both leading and trailing edges share same 
        /// horizontal value)
        /// see miscenum.h for additional information on EDGE_SPACING_DIRECTION
        /// PAR_SpacingDirection has a callback that handles all changes
        /// to Vector and Enhance directions so that business rules are enforced.
        /// </remarks>
        public PAR_SpacingDirection _SpacingDirection { get; set; }

        /// <summary>
        /// Enum parameter: The primary direction of search
        /// </summary>
        public PAR_VectorDirection _VectorDirection { get; set; }

        /// <summary>
        /// Checkbox: If checked, the scanline is enhanced along the Vector Direction found
        /// </summary>
        public PAR_EnhanceVector _EnhanceVector { get; set; }


        /// <summary>
        /// Numeric parameter: Width in pixels of the measurement vector.
        /// </summary>
        /// <remarks>With no enhancement, specify Width = 1;</remarks>
        public PAR_SearchWidth _VectorWidth { get; set; }


        /// <summary>
        /// Enum parameter: Polarity to use when scanning along the Direction indicated in the EdgeDirection parameter
        /// </summary>
        /// <remarks>
        /// (lighter to darker)Negative, or Positive (darker to lighter) polarity to use when searching for
        ///     an "edge" in the specified direction.
        /// </remarks>
        public PAR_EdgePolarity _EdgePolarity { get; set; }

        /// <summary>
        /// Numeric parameter: Minimum acceptable gradient
        /// </summary>
        /// <remarks>GRADIENT =
        /// (the sum of the absolute value of the kernel weights at the edge used 
        /// to calculated the center of the edge) / (256)
        /// 
        /// Example: if Kernel size = 5, then the edge center 
        /// calculation kernel will have 5 values, and all 
        /// All five would be used in the calculation.
        /// 
        /// the sum of the absolute values of the 
        /// weights are divided by 256, the maximum possible 
        /// value of the sum of the weights using an 8 bit 
        /// display.
        /// </remarks>
        public PAR_EdgeGradient _EdgeGradient { get; set; }

        /// <summary>
        /// Numeric parameter: Minimum acceptable delta
        /// </summary>
        /// <remarks>
        /// Example: if Kernel size = 5 then 3 kernel values, 
        /// the center value and the two adjacent values, are used 
        /// to calculated the pixel-fractional center of the edge. 
        /// The change between the delta and the second largest 
        /// positive and negative kernel values determine the 
        /// delta used in the edge search.
        /// </remarks>
        public PAR_EdgeDelta _EdgeDelta { get; set; }

        /// <summary>
        /// Numeric Parameter: The Kernel Size used in determining the gradient and delta values
        /// </summary>
        /// <remarks>
        /// Example: if Kernel size = 5 then 3 kernel values, 
        /// the center value and the two adjacent values, are used 
        /// to calculated the pixel-fractional center of the edge. 
        /// The change between the delta and the second largest 
        /// positive and negative kernel values determine the 
        /// delta used in the edge search.
        /// </remarks>
        public PAR_EdgeKernel _EdgeKernel { get; set; }
        
        /// <summary>
        /// PAR_Edge_UseSubpixel - checkbox parameter- True to calculate the subpixel location of the edge.
        /// </summary>
        public PAR_Edge_UseSubpixel _Edge_UseSubpixel { get; set; }

        // Sub-parameter properties are left unset here and are expected to be filled by the
        // parameter framework.
        public PARGROUP_EdgeSearch()
        {
        }
    }

    /// <summary>
    /// Serialized and inherited only when the enclosing group belongs to a CenterlineRegistration.
    /// </summary>
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(PARGroup), new[] { typeof(InspectionManagerLib.Registrations.CenterlineRegistration) })]
    [PSerialization.Attributes.PSerializableIfContainedBy(typeof(PARGroup), new[] { typeof(InspectionManagerLib.Registrations.CenterlineRegistration) })]
    public class PAR_ShapeCheckEnabled : PARAtomSimpleValue<PARCOMPANION_ShapeCheckEnabled, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return (this._Value == rhs);
        }

        /// <summary>
        /// Checkbox: true to enable shapecheck of inspection.
        /// </summary>
        /// <value>our instance variable</value>
        [PSerializable()]
        [PSerializedAs(@"ShapeCheckingEnabled")]
        [Misc.Attributes.LocalizedCategory(45, 0, "@Shape Check", new object[] { })]
        public bool _ShapeCheckEnabled
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_ShapeCheckEnabled()
        {
            // Unlike the other checkbox parameters in this file, shape checking defaults to on.
            _Value = true;
        }

        public PAR_ShapeCheckEnabled(PAR_ShapeCheckEnabled src)
            : base(src)
        {
        }

        static PAR_ShapeCheckEnabled()
        {
            initStatic(typeof(PAR_ShapeCheckEnabled));
        }


    }
}
