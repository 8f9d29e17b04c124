/*
 * Holds which ColorLABTechnique is selected, defaulting to LightErase, and serializes it under the
 * name "Technique". The property is a direct pass-through to the base class's _Value. Its
 * containment attributes name PARGroup and EnhancementsBase, like the matching enable flag.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;
using InspectionManagerLib.Enhancements;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLibrary;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(EnhancementsBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(EnhancementsBase))]
    public class PAR_ColorLAB_Technique : PARAtomSimpleValue<PARCOMPANION_ColorLAB_Technique, ColorLABTechnique>
    {
        /// <summary>
        /// The == on the enum compares the underlying values, so two members that share a numeric
        /// value count as equal.
        /// </summary>
        protected override bool ValueEquals(ColorLABTechnique rhs)
        {
            return this._Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("Technique")]
        public ColorLABTechnique _Technique
        {
            get { return this._Value; }
            set { this._Value = value; }
        }


        /// <summary>
        /// Runs once, before first use, and registers this type through initStatic.
        /// </summary>
        static PAR_ColorLAB_Technique()
        {
            PARLibraryElement.initStatic(typeof(PAR_ColorLAB_Technique));
        }

        public PAR_ColorLAB_Technique()
            : base()
        {
            this._Value = ColorLABTechnique.LightErase;
        }

        /// <summary>
        /// Sets no value here, so any copy of the technique comes from the base constructor.
        /// </summary>
        public PAR_ColorLAB_Technique(PAR_ColorLAB_Technique src)
            : base(src)
        {
        }
    }
}
