namespace ParameterLibrary
{
    using ParameterLibrary;
    using Selmerix.Localization;
    using SmartPropertyGridExtendedLib.Attributes;
    using PSerialization.Attributes;
    using VisualHint.SmartPropertyGrid;
    using InspectionManagerLib.Enhancements;

    /// Note: Below is a Companion [0], Picker [1], and OpenItem [2] 
    /// [0] Text_Atom_Implementation
    /// [1] View1: gui/groups/GRP_CRE_Option/GRP_CRE_Option_View1.cs

    /// note: this controls whether we are serializable
    /// NOTE: I decided Sub-Enhancement should not have any UI - it will lower level elements
    [PSerializableIfContainedBy(typeof(PARGroup),
                                typeof(EnhancementsBase))]

    /// note: this controls whether our property shows up in the GUI
    [ContainmentInheritable(typeof(PARGroup),
                            typeof(EnhancementsBase))]
    public class PAR_CRE_ConditionalReplace : PARAtomSimpleValue<PARCOMPANION_CRE_ConditionalReplace, bool>
    {
        // a default constructor _MUST_ exist

        protected override bool ValueEquals(bool rhs)
        {
            // Plain bool comparison, so only an actual true/false flip counts as a change.
            return _Value == rhs;
        }

        #region "ACCESSOR_PROPERTIES"


        /// NOTE: Propertynameits associated with Companion Map ID lookup, so simply type:
        /// [PSerializable]
        /// 

        [PSerializable][PSerializedAs("ConditionalReplace")]
        public bool _ConditionalReplaceEnable
        {
            // Saved as "ConditionalReplace"; keep that key stable so older inspections still load.
            get { return _Value; }
            set { _Value = value;  }
        }

        #endregion "ACCESSOR_PROPERTIES"

        public PAR_CRE_ConditionalReplace()
        {
            // Conditional replace starts switched off until the operator turns it on.
            _Value = false;
        }

        public PAR_CRE_ConditionalReplace(PAR_CRE_ConditionalReplace src) : base(src)
        {
        }

        #region StaticConstructorInitStaticMethod
        static PAR_CRE_ConditionalReplace()
        {
            // Registers the type with the parameter library once per process, before first use.
            PARLibraryElement.initStatic(typeof(PAR_CRE_ConditionalReplace));
        }
        #endregion

    
    }
}
