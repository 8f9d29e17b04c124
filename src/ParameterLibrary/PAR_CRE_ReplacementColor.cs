namespace ParameterLibrary
{
    using System.Drawing;
    using SmartPropertyGridExtendedLib.Attributes;
    using PSerialization.Attributes;
    using VisualHint.SmartPropertyGrid;

    /// Note: Below is a Companion [0] and OpenItem [2] for TargetColor option
    /// [0] Text_Atom_Implementation
    /// [2] View1: TargetColor_Technique.View1

    /// note: this controls whether we are serializable
    [PSerializableIfContainedBy(typeof(PARGroup),
                                typeof(InspectionManagerLib.InspectionBase))]

    /// note: this controls whether our property shows up in the GUI
    [ContainmentInheritable(typeof(PARGroup),
                            typeof(InspectionManagerLib.InspectionBase))]

    public class PAR_CRE_ReplacementColor : PARAtomSimpleValue<PARCOMPANION_CRE_ReplacementColor, Color>
    {

        // a default constructor _MUST_ exist

        protected override bool ValueEquals(Color rhs)
        {
            // Color equality also compares the color's name, so the same ARGB given as a named and
            // an unnamed color counts as a change.
            return _Value == rhs;
        }

        #region "ACCESSOR_PROPERTIES"


        /// NOTE: Property name is associated with Companion Map ID lookup, so simply type:
        /// [PSerializable]
        /// 


        // I need to be serializablebecause a leaf Parameter
        // holding this type can be fanked-out
        [PSerializable][PSerializedAs("ReplacementColor")]
        [ShowChildProperties(false)]// I'm a value Parameter for a color
        public Color Color
        {
            // Saved under the key "ReplacementColor"; changing that key breaks loading of existing
            // saved inspections.
            get { return _Value; }
            set { _Value = value;  }
        }

        #endregion "ACCESSOR_PROPERTIES"
               


        public PAR_CRE_ReplacementColor()
        {
            // Empty means no replacement color has been chosen, and it stays distinct from any
            // real picked color.
            _Value = Color.Empty;
        }

        public PAR_CRE_ReplacementColor(PAR_CRE_ReplacementColor src)
            : base(src)
        {
        }

        #region StaticConstructorInitStaticMethod
        static PAR_CRE_ReplacementColor()
        {
            // Registers the type with the parameter library once per process, before first use.
            PARLibraryElement.initStatic(typeof(PAR_CRE_ReplacementColor));
        }
        #endregion
    }
} //end ns
