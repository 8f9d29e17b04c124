/*
 * Holds one boolean parameter that starts as true and serializes it under the name
 * "ColorLABEnable". The public property passes straight through to the base class's _Value. Its
 * containment attributes name PARGroup and EnhancementsBase.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;
using InspectionManagerLib.Enhancements;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(EnhancementsBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(EnhancementsBase))]
    public class PAR_ColorLAB_Enable : PARAtomSimpleValue<PARCOMPANION_ColorLAB_Enable, bool>
    {
        /// <summary>
        /// Compares the stored bool with rhs by plain ==.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("ColorLABEnable")]
        public bool _ColorLABEnable
        {
            get { return this._Value; }
            set { this._Value = value; }
        }


        /// <summary>
        /// Runs once per type, before first use, to register this type with initStatic.
        /// </summary>
        static PAR_ColorLAB_Enable()
        {
            PARLibraryElement.initStatic(typeof(PAR_ColorLAB_Enable));
        }

        public PAR_ColorLAB_Enable()
            : base()
        {
            // The default here is true, where the sibling boolean parameters default to false.
            this._Value = true;
        }

        public PAR_ColorLAB_Enable(PAR_ColorLAB_Enable src)
            : base(src)
        {
        }
    }
}
