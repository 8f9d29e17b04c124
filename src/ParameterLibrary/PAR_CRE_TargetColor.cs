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
    [PSerializableIfContainedBy(
        typeof(PARGroup),
        typeof(InspectionManagerLib.InspectionBase))]

    /// note: this controls whether our property shows up in the GUI
    [ContainmentInheritable(
        typeof(PARGroup),
        typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CRE_TargetColor : PARAtomSimpleValue<PARCOMPANION_CRE_TargetColor, Color>
    {
        // a default constructor _MUST_ exist

        protected override bool ValueEquals(Color rhs)
        {
            // Color equality compares the ARGB value and the name too, so a named color and the
            // same ARGB given as a number are not equal.
            return _Value == rhs;
        }

        #region "ACCESSOR_PROPERTIES"


        /// NOTE: Property name is associated with Companion Map ID lookup, so simply type:
        /// [PSerializable]
        /// 


        // I need to be serializablebecause a leaf Parameter
        // holding this type can be fanked-out
        [PSerializable][PSerializedAs("TargetColor")]
        [ShowChildProperties(false)]// I'm a value Parameter for a color
        public Color Color
        {
            // Saved under the key "TargetColor"; renaming that key stops older saved inspections
            // from loading this value.
            get { return _Value; }
            set { _Value = value;  }
        }

        #endregion "ACCESSOR_PROPERTIES"

        public PAR_CRE_TargetColor()
        {
            // Empty marks that no target color has been picked yet; it is not the same value as
            // transparent black.
            _Value = Color.Empty;
        }

        public PAR_CRE_TargetColor(PAR_CRE_TargetColor src)
            : base(src)
        {
        }

        #region StaticConstructorInitStaticMethod
        static PAR_CRE_TargetColor()
        {
            // Registers the type with the parameter library once per process, before first use.
            PARLibraryElement.initStatic(typeof(PAR_CRE_TargetColor));
        }
        #endregion

    }
} //end ns
